/*
 * Builds a Unity mesh on the attached MeshFilter from vertices added one at a time, each with a
 * position, a normal and a UV. Each vertex gets the next index, so every three AddVertex calls
 * form one triangle. Clear starts a new mesh, and Optimize uploads the collected data.
 */
using System.Collections.Generic;

[UnityEngine.RequireComponent(typeof(UnityEngine.MeshRenderer))]
[UnityEngine.ExecuteInEditMode]
[UnityEngine.RequireComponent(typeof(UnityEngine.MeshFilter))]
public class Primitive : UnityEngine.MonoBehaviour
{
	private UnityEngine.Mesh mesh;
	private UnityEngine.MeshFilter meshFilter;
	
	private Stack<UnityEngine.Vector3> veclist ;
	private Stack<UnityEngine.Vector3> nrmlist ;
	private Stack<UnityEngine.Vector2> crdList ;
	private Stack<int> idxList ;
	private int counter=0 ;

	/// <summary>
	/// Must run before AddVertex, since it creates the lists and, on the first call, the mesh.
	/// </summary>
	public void Clear(){
		veclist = new Stack<UnityEngine.Vector3>();
		nrmlist = new Stack<UnityEngine.Vector3>();
		crdList = new Stack<UnityEngine.Vector2>();
		idxList = new Stack<int>();
		counter = 0 ;

		if ( mesh == null ) mesh = new UnityEngine.Mesh();
		meshFilter = (UnityEngine.MeshFilter)GetComponent("MeshFilter");

		mesh.Clear();
	}

	public void AddVertex( Vec3 v,Vec3 n,float tu,float tv){

		veclist.Push( new UnityEngine.Vector3(v.x,v.y,v.z) );
		nrmlist.Push( new UnityEngine.Vector3(n.x,n.y,n.z) );
		crdList.Push( new UnityEngine.Vector2(tu,tv));
		idxList.Push(counter);
		
		counter++;
	}

	public void Optimize(){

		// Stack.ToArray lists the newest item first, but all four arrays are reversed alike, so
		// triangle corner j still refers to the j-th vertex added; vertices are assigned before
		// triangles so that every index is in range.
		mesh.vertices = veclist.ToArray();
		mesh.normals  = nrmlist.ToArray();
		mesh.triangles = idxList.ToArray();
		mesh.uv = crdList.ToArray();

		mesh.RecalculateNormals();
		mesh.RecalculateBounds();
		mesh.Optimize();
		
		meshFilter.sharedMesh = mesh;
		meshFilter.sharedMesh.name = "SimpleMesh" ;		
	}
}
