using System;
using UnityEngine;

/// <summary>
/// The Game scene's course object, not yet joined: the Course component with blank placeholder
/// prefabs and materials for all its code reads.
/// </summary>
public static class CourseObject {

	public static Course Make() {
		Course c = new GameObject("Course").AddComponent<Course>();
		c.MeshBuild2 = Scenes.Prefabs("Build", 8);
		c.MaterialEffectBoard = new Material();
		c.BoardEffectBox = Scenes.Prefab("BoardEffectBox");
		c.MeshEffectInfo = Scenes.Prefabs("EffectInfo", 3, typeof(MeshRenderer));
		c.MeshEffectBox = Scenes.Prefabs("EffectBox", 3);
		c.MeshSkySphere = Scenes.Prefabs("SkySphere", 4);
		c.MeshSkyBoard = Scenes.Prefabs("SkyBoard", 3);
		c.MeshGround = Scenes.Prefabs("Ground", 7);
		c.MeshGate2 = Array.ConvertAll(Scenes.Prefabs("Gate", 6, typeof(Gate)), g => g.GetComponent<Gate>());
		c.BoardGuide = Scenes.Prefab("BoardGuide", typeof(Guide)).GetComponent<Guide>();
		c.Prim = Scenes.Prefab("Prim", typeof(Primitive)).GetComponent<Primitive>();
		c.MaterialRoad2 = Array.ConvertAll(new Material[14], m => new Material());
		c.MaterialGuard2 = Array.ConvertAll(new Material[14], m => new Material());
		// Model fills road entries 0 and 1 and guard entries 1 and 2 from the arrays above.
		c.MaterialRoad[2] = new Material();
		foreach (int i in new[] { 0, 3, 4, 5, 6, 7, 8 }) c.MaterialGuard[i] = new Material();
		c.MaterialCap = new Material();
		c.BoardStart = Scenes.Prefab("BoardStart", typeof(MeshRenderer));
		c.MeshStart = Scenes.Prefab("MeshStart");
		return c;
	}
}
