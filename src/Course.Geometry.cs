/*
 * Builds and queries the shape of a looped course. Segment i is a curve from slpot[i] through
 * point[i + 1] to slpot[i + 1], with a bank angle, a half-width and a cross-section rising from a
 * hollow to the edges. GetPoint, GetMatrix and the height methods combine into GetPointB and
 * GetMatrixB, which place objects on that surface, as CreateStart does for the start board.
 * DefineLength must fill length and lengthtotal before DefineDiv, CalcStartPos or CalcRivalPos
 * read them. Those two return a float whose integer part is a segment index and whose fraction is
 * the share of that segment passed.
 */
using System;
using UnityEngine;
using System.Xml.Serialization;

public partial class Course : MonoBehaviour
{
	private void CreateStart()
	{
		// GetPointB places the board on the surface at this Rv, and GetMatrixB supplies the banked
		// frame tilted to the surface there; the extra X turn then tips the board within that
		// frame.
		Rv rv = Rv.Set(0f, 0f, 23f);
		float boardWidth = 60f;
		float boardHeight = 20f;
		Vec3 pointB = this.GetPointB(rv);
		Mat3 mat = Mat3.Multi(Mat3.RotateX(-0.75f), this.GetMatrixB(rv));
		this.startBoard = UnityEngine.Object.Instantiate<GameObject>(this.BoardStart);
		this.startBoardRenderer = this.startBoard.GetComponent<Renderer>();
		// The two sizes act as half-extents: the four corner meshes below sit 5 units inside ±60
		// across and ±20 up.
		this.startBoard.transform.localScale = new Vector3(0.2f * boardWidth, 1f, 0.2f * boardHeight);
		this.startBoard.transform.position = new Vector3(pointB.x, pointB.y, pointB.z);
		// Forward is mat's negated second axis and up its negated third, and every corner mesh
		// uses the same mapping.
		this.startBoard.transform.rotation = Quaternion.LookRotation(new Vector3(-mat.vy.x, -mat.vy.y, -mat.vy.z), new Vector3(-mat.vz.x, -mat.vz.y, -mat.vz.z));
		// Only a quarter of the texture's height shows at a time; setStartBoard chooses which
		// quarter.
		this.startBoardRenderer.material.mainTextureScale = new Vector2(1f, 0.25f);
		this.startBoardRenderer.material.mainTextureOffset = new Vector2(0f, 0f);
		// Corners go (-55, 15), (55, 15), (55, -15), (-55, -15) in the board's plane, and each one
		// gets about a further quarter turn about Z (0, 1.57, 3.14, 4.71) so the meshes face round
		// the board.
		Vec3 vec = Vec3.Set(-1f * (boardWidth - 5f), boardHeight - 5f, 0f);
		vec = mat.Trans(vec) + pointB;
		Mat3 cornerMat = Mat3.Multi(Mat3.RotateZ(0f), mat);
		GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.MeshStart);
		gameObject.transform.position = new Vector3(vec.x, vec.y, vec.z);
		gameObject.transform.rotation = Quaternion.LookRotation(new Vector3(-cornerMat.vy.x, -cornerMat.vy.y, -cornerMat.vy.z), new Vector3(-cornerMat.vz.x, -cornerMat.vz.y, -cornerMat.vz.z));
		vec = Vec3.Set(boardWidth - 5f, boardHeight - 5f, 0f);
		vec = mat.Trans(vec) + pointB;
		cornerMat = Mat3.Multi(Mat3.RotateZ(1.57f), mat);
		gameObject = UnityEngine.Object.Instantiate<GameObject>(this.MeshStart);
		gameObject.transform.position = new Vector3(vec.x, vec.y, vec.z);
		gameObject.transform.rotation = Quaternion.LookRotation(new Vector3(-cornerMat.vy.x, -cornerMat.vy.y, -cornerMat.vy.z), new Vector3(-cornerMat.vz.x, -cornerMat.vz.y, -cornerMat.vz.z));
		vec = Vec3.Set(boardWidth - 5f, -(boardHeight - 5f), 0f);
		vec = mat.Trans(vec) + pointB;
		cornerMat = Mat3.Multi(Mat3.RotateZ(3.14f), mat);
		gameObject = UnityEngine.Object.Instantiate<GameObject>(this.MeshStart);
		gameObject.transform.position = new Vector3(vec.x, vec.y, vec.z);
		gameObject.transform.rotation = Quaternion.LookRotation(new Vector3(-cornerMat.vy.x, -cornerMat.vy.y, -cornerMat.vy.z), new Vector3(-cornerMat.vz.x, -cornerMat.vz.y, -cornerMat.vz.z));
		vec = Vec3.Set(-(boardWidth - 5f), -(boardHeight - 5f), 0f);
		vec = mat.Trans(vec) + pointB;
		cornerMat = Mat3.Multi(Mat3.RotateZ(4.71f), mat);
		gameObject = UnityEngine.Object.Instantiate<GameObject>(this.MeshStart);
		gameObject.transform.position = new Vector3(vec.x, vec.y, vec.z);
		gameObject.transform.rotation = Quaternion.LookRotation(new Vector3(-cornerMat.vy.x, -cornerMat.vy.y, -cornerMat.vy.z), new Vector3(-cornerMat.vz.x, -cornerMat.vz.y, -cornerMat.vz.z));
	}

	/// <summary>
	/// Picks a quarter of the texture from the top: type 0 gives offset 0.75, 1 gives 0.5, 2 gives
	/// 0.25 and 3 gives 0.
	/// </summary>
	public void setStartBoard(int type)
	{
		this.startBoardRenderer.material.mainTextureOffset = new Vector2(0f, 1f - 0.25f * (type + 1));
	}

	/// <summary>
	/// Writes the number - 1 midpoints of neighbouring points, so svec[number - 1] is left as it
	/// was and a number of 1 or less writes nothing.
	/// </summary>
	private static void DefineSvec(Vec3[] pvec, Vec3[] svec, int number)
	{
		for (int i = 0; i < number - 1; i++)
		{
			svec[i] = 0.5f * (pvec[i] + pvec[i + 1]);
		}
	}

	/// <summary>
	/// Same midpoint rule as DefineSvec, for angles.
	/// </summary>
	private static void DefineSang(float[] pang, float[] sang, int number)
	{
		for (int i = 0; i < number - 1; i++)
		{
			sang[i] = 0.5f * (pang[i] + pang[i + 1]);
		}
	}

	public Vec3 GetPoint(Rv rv)
	{
		// Segment i is a quadratic Bezier from slpot[i] to slpot[i + 1] with point[i + 1] as its
		// control point, so segments meet at the midpoints of the points.
		float s = rv.s;
		// At s = 0 this is slpot[i] and at s = 1 slpot[i + 1]; at s = 0.5 it is 0.25 slpot[i] +
		// 0.5 point[i + 1] + 0.25 slpot[i + 1].
		return (1f - s) * (1f - s) * this.slpot[rv.i] + 2f * s * (1f - s) * this.point[rv.i + 1] + s * s * this.slpot[rv.i + 1];
	}

	private float GetAngle(Rv rv)
	{
		// The bank angle runs the same way, from angs[i] through angk[i + 1] to angs[i + 1].
		float s = rv.s;
		return (1f - s) * (1f - s) * this.angs[rv.i] + 2f * s * (1f - s) * this.angk[rv.i + 1] + s * s * this.angs[rv.i + 1];
	}

	public Mat3 GetMatrixT(Rv rv)
	{
		// The curve's tangent, with the world's up.
		float s = rv.s;
		// Half the curve's derivative; only its direction matters to Lookat. At s = 0 it points
		// from slpot[i] to point[i + 1].
		Vec3 tangent = (1f - s) * (this.point[rv.i + 1] - this.slpot[rv.i]) + s * (this.slpot[rv.i + 1] - this.point[rv.i + 1]);
		return Mat3.Lookat(Vec3.Zero(), tangent);
	}

	public Mat3 GetMatrix(Rv rv)
	{
		// Rolls the tangent frame about its Z axis by the interpolated bank angle.
		return Mat3.Multi(Mat3.RotateZ(this.GetAngle(rv)), this.GetMatrixT(rv));
	}

	public Mat3 GetMatrixB(Rv rv)
	{
		// The surface rises as t squared from the hollow to the edge, so its slope across the road
		// is 2 t (edge - hollow) over the half-width; tilting by it makes vy the road's normal.
		float slope = -2f * rv.t * this.GetHole(Rv.Set(rv.i, rv.s, 0f, 0f)) / this.GetWide(rv.i, rv.s);
		return Mat3.Multi(Mat3.RotateZ(-Mathf.Atan(slope)), this.GetMatrix(rv));
	}

	public float GetWide(int i, float s)
	{
		// Linear from width1 at s = 0 to width2 at s = 1; GetWidth scales it by t in -1 to 1, so
		// this is a half-width.
		return this.width1[i] + (this.width2[i] - this.width1[i]) * s;
	}

	public float GetWidth(Rv rv)
	{
		return rv.t * this.GetWide(rv.i, rv.s);
	}

	public float GetHeight(Rv rv)
	{
		// Height at the edges (t = -1 and 1), hollow in the middle, curving as t squared between.
		float edge = this.height1[rv.i] + (this.height2[rv.i] - this.height1[rv.i]) * rv.s;
		float hollow = this.holl1[rv.i] + (this.holl2[rv.i] - this.holl1[rv.i]) * rv.s;
		// With edge 8, hollow 2 and t = 0.5: 2 + 6 * 0.25 = 3.5.
		return hollow + (edge - hollow) * rv.t * rv.t;
	}

	public float GetHole(Rv rv)
	{
		// Height measured from the edge: 0 at t = ±1 and hollow - edge at t = 0.
		return this.GetHeight(rv) - this.GetHeight(Rv.Set(rv.i, rv.s, 1f, 0f));
	}

	/// <summary>
	/// The offset is taken in GetMatrix's banked frame, not GetMatrixB's surface-tilted one.
	/// </summary>
	public Vec3 GetPointB(Rv rv)
	{
		// Where a machine at rv stands: across the road, on the surface, rv.h above it.
		return this.GetPoint(rv) + this.GetMatrix(rv).Trans(Vec3.Set(this.GetWidth(rv), this.GetHeight(rv) + rv.h, 0f));
	}

	/// <summary>
	/// Averages the first pnum points, then moves all NUM_POINT points by that average in x and z
	/// only, so heights stay. Points at x 0 and 100 become -50 and 50.
	/// </summary>
	private void CalcCenter()
	{
		Vec3 p = Vec3.Zero();
		for (int i = 0; i < this.pnum; i++)
		{
			p += this.point[i];
		}
		Vec3 center = p / this.pnum;
		for (int j = 0; j < Course.NUM_POINT; j++)
		{
			this.point[j].x = this.point[j].x - center.x;
			this.point[j].z = this.point[j].z - center.z;
		}
	}

	/// <summary>
	/// Arc length of each segment's centre line (t = 0), as the sum of 100 chords. It runs over all
	/// NUM_POINT segments, so GetPoint reads point and slpot at index NUM_POINT.
	/// </summary>
	private void DefineLength()
	{
		Vec3 v = new Vec3();
		for (int i = 0; i < Course.NUM_POINT; i++)
		{
			this.length[i] = 0f;
			for (int j = 0; j < 100; j++)
			{
				v = this.GetPoint(Rv.Set(i, j / 100f, 0f, 0f)) - this.GetPoint(Rv.Set(i, (j + 1) / 100f, 0f, 0f));
				this.length[i] += v.Length();
			}
		}
		// Only the first pnum segments make up the lap length.
		this.lengthtotal = 0f;
		for (int k = 0; k < this.pnum; k++)
		{
			this.lengthtotal += this.length[k];
		}
	}

	private void DefineDiv()
	{
		for (int i = 0; i < Course.NUM_POINT; i++)
		{
			// A segment 50 long gets divs 4; divt is 6 for every segment.
			this.divs[i] = Mathf.Floor(this.length[i] / 12f);
			this.divt[i] = 6f;
		}
	}

	/// <summary>
	/// Each limit starts at 0, drops to any step down into the next segment or from the previous
	/// one, then goes 20 lower. With height2[i] 10 and height1[i + 1] 4, stepNext is -6; if
	/// stepPrev is not below that, the limit is -26. With no step down it is -20.
	/// </summary>
	private void DefineFallLimit()
	{
		{
			for (int i = 0; i < Course.NUM_POINT; i++)
			{
				this.fall_limit[i] = 0f;
				float stepNext = this.height1[(i + 1) % this.pnum] - this.height2[i];
				float stepPrev = this.height2[(i - 1 + this.pnum) % this.pnum] - this.height1[i];
				if (this.fall_limit[i] > stepNext)
				{
					this.fall_limit[i] = stepNext;
				}
				if (this.fall_limit[i] > stepPrev)
				{
					this.fall_limit[i] = stepPrev;
				}
				this.fall_limit[i] = this.fall_limit[i] - 20f;
			}
		}
	}

	/// <summary>
	/// Sets texnum to 2 for tunnel, rail and no-road segments; other types keep whatever texnum
	/// already held.
	/// </summary>
	private void DefineTexture()
	{
		for (int i = 0; i < Course.NUM_POINT; i++)
		{
			if (this.type[i] == Course.RoadType.R_TUNN)
			{
				this.texnum[i] = 2;
			}
			if (this.type[i] == Course.RoadType.R_RAIL)
			{
				this.texnum[i] = 2;
			}
			if (this.type[i] == Course.RoadType.R_NONE)
			{
				this.texnum[i] = 2;
			}
		}
	}

	/// <summary>
	/// Alternates textures 1 and 0 in runs: a roll below 0.2 gives a run of 1 segment, below 0.8 a
	/// run of 2, otherwise 3. Rolls 0.5 then 0.1 give 1, 1, 0.
	/// </summary>
	private static void AutoCourseTexture(int pnum, int[] texnum)
	{
		Rand.Reset();
		int texture = 0;
		int runLeft = 0;
		for (int i = 0; i < pnum; i++)
		{
			if (runLeft == 0)
			{
				float roll = Rand.f();
				if (roll < 0.2f)
				{
					runLeft = 1;
				}
				else if (roll < 0.8f)
				{
					runLeft = 2;
				}
				else
				{
					runLeft = 3;
				}
				// The flip comes before the first write, so the first run always uses texture 1.
				texture = (texture + 1) % 2;
			}
			texnum[i] = texture;
			runLeft--;
		}
	}

	/// <summary>
	/// Like the helpers below, changes the first number entries in place.
	/// </summary>
	private static void ScaleVector(Vec3[] vec, Vec3 scale, int number)
	{
		for (int i = 0; i < number; i++)
		{
			vec[i] = vec[i] * scale;
		}
	}

	private static void AddVector(Vec3[] vec, Vec3 advec, int number)
	{
		for (int i = 0; i < number; i++)
		{
			vec[i] = vec[i] + advec;
		}
	}

	private static void ScaleAngle(float[] ang, float scale, int number)
	{
		for (int i = 0; i < number; i++)
		{
			ang[i] *= scale;
		}
	}

	private static void AddAngle(float[] ang, float adang, int number)
	{
		for (int i = 0; i < number; i++)
		{
			ang[i] += adang;
		}
	}

	private static void ScaleWidth(float[] wid, float scale, int number)
	{
		for (int i = 0; i < number; i++)
		{
			wid[i] *= scale;
		}
	}

	/// <summary>
	/// Copies from list0 into list1.
	/// </summary>
	private void CopyList(int[] list0, int[] list1, int number)
	{
		for (int i = 0; i < number; i++)
		{
			list1[i] = list0[i];
		}
	}

	private void CopyList(float[] list0, float[] list1, int number)
	{
		for (int i = 0; i < number; i++)
		{
			list1[i] = list0[i];
		}
	}

	/// <summary>
	/// Any nonzero value becomes true.
	/// </summary>
	private void CopyBool(int[] list0, bool[] list1, int number)
	{
		for (int i = 0; i < number; i++)
		{
			if (list0[i] == 0)
			{
				list1[i] = false;
			}
			else
			{
				list1[i] = true;
			}
		}
	}

	private void CopyBool(bool bl, bool[] list, int number)
	{
		for (int i = 0; i < number; i++)
		{
			list[i] = bl;
		}
	}

	/// <summary>
	/// Only tunnels get g_t 10; bottom is -7 except on rails, where it is minus g_h, e.g. -3 for a
	/// rail 3 high.
	/// </summary>
	private void InputType(int pn, Course.RoadType tp, float w, float h)
	{
		this.type[pn] = tp;
		this.g_w[pn] = w;
		this.g_h[pn] = h;
		if (tp != Course.RoadType.R_TUNN)
		{
			this.g_t[pn] = 0f;
		}
		else
		{
			this.g_t[pn] = 10f;
		}
		if (tp != Course.RoadType.R_RAIL)
		{
			this.bottom[pn] = -7f;
		}
		else
		{
			this.bottom[pn] = -this.g_h[pn];
		}
	}

	/// <summary>
	/// WAL1 to WAL3 are stored as R_WALL with their own sizes; a value not listed leaves pn
	/// unchanged.
	/// </summary>
	private void InputType(int pn, Course.RoadType tp)
	{
		switch (tp)
		{
		case Course.RoadType.R_NONE:
			this.InputType(pn, Course.RoadType.R_NONE, 0f, 0f);
			break;
		case Course.RoadType.R_FLAT:
			this.InputType(pn, Course.RoadType.R_FLAT, 0f, 0f);
			break;
		case Course.RoadType.R_SIDE:
			this.InputType(pn, Course.RoadType.R_SIDE, 10f, 0f);
			break;
		case Course.RoadType.R_WALL:
			this.InputType(pn, Course.RoadType.R_WALL, 1.5f, 1.5f);
			break;
		case Course.RoadType.R_TUNN:
			this.InputType(pn, Course.RoadType.R_TUNN, 14f, 14f);
			break;
		case Course.RoadType.R_RAIL:
			this.InputType(pn, Course.RoadType.R_RAIL, 1.5f, 3f);
			break;
		case Course.RoadType.R_WAL1:
			this.InputType(pn, Course.RoadType.R_WALL, 1.5f, 1.5f);
			break;
		case Course.RoadType.R_WAL2:
			this.InputType(pn, Course.RoadType.R_WALL, 1.5f, 4f);
			break;
		case Course.RoadType.R_WAL3:
			this.InputType(pn, Course.RoadType.R_WALL, 9f, 4f);
			break;
		}
	}

	/// <summary>
	/// All values are scaled by 0.8, and r is the drop from edge to hollow per unit of width: w 10,
	/// h 5, r 0.2 gives width 8, height 4 and hollow (5 - 2) * 0.8 = 2.4.
	/// </summary>
	private void InputLand(int pn, float w1, float w2, float h1, float h2, float r1, float r2)
	{
		this.width1[pn] = w1 * 0.8f;
		this.width2[pn] = w2 * 0.8f;
		this.height1[pn] = h1 * 0.8f;
		this.height2[pn] = h2 * 0.8f;
		this.holl1[pn] = (h1 + w1 * -r1) * 0.8f;
		this.holl2[pn] = (h2 + w2 * -r2) * 0.8f;
	}

	private void InputLand(int pn, float w1, float w2, float h1, float h2)
	{
		this.InputLand(pn, w1, w2, h1, h2, 0f, 0f);
	}

	private static void ClassicAngle(float[] ang, int n)
	{
		// The classic tables run past a whole turn (37 becomes -370 degrees); each angle is
		// brought back into -180 to 180 degrees.
		for (int i = 0; i < n + 2; i++)
		{
			// Subtracts the nearest whole number of turns, e.g. -370 gives -10; exactly 180
			// becomes -180, so results lie in -180 up to but not including 180. It covers n + 2
			// entries.
			ang[i] -= 360f * Mathf.Floor(ang[i] / 360f + 0.5f);
		}
	}

	private static Course.RoadType ClassicGuard(int guard)
	{
		// The classic guard numbers 0 to 6 are the first seven road types, in order.
		return (Course.RoadType)guard;
	}

	private void ClassicGate(int n, int[] types)
	{
		// Only three gate meshes exist.
		for (int i = 0; i < n; i++)
		{
			// C# keeps the sign, so -1 stays -1.
			types[i] %= 3;
		}
	}

	/// <summary>
	/// Walks back from the last segment until 1000 + adjust units are used up. With a last segment
	/// 600 long and the one before 500, 400 remains, giving pnum - 2 + 0.2.
	/// </summary>
	private float CalcStartPos(float adjust = 0f)
	{
		int seg = this.pnum - 1;
		float remaining = 1000f + adjust;
		while (remaining > this.length[seg])
		{
			remaining -= this.length[seg];
			seg--;
		}
		return seg + (1f - remaining / this.length[seg]);
	}

	private float CalcRivalPos(float startpos, float adjust = 0f)
	{
		// The distance ahead is a share of the lap, plus adjust, scaled by rap.
		float remaining = (this.lengthtotal * Rule.rivalAdvance() + adjust) * this.rap;
		int seg = Mathf.FloorToInt(startpos);
		float frac = startpos - Mathf.Floor(startpos);
		float advance = 0f;
		// A distance that fits in the rest of the start segment only moves the fraction: from 3.5
		// on a segment 100 long, 30 units give 3.8.
		if (remaining < this.length[seg] * (1f - frac))
		{
			advance += remaining / this.length[seg];
		}
		else
		{
			advance += 1f - frac;
			remaining -= this.length[seg] * (1f - frac);
			// Segments wrap by pnum, but the returned position is not wrapped and can exceed pnum.
			seg = (seg + 1) % this.pnum;
			while (remaining >= this.length[seg])
			{
				advance += 1f;
				remaining -= this.length[seg];
				seg = (seg + 1) % this.pnum;
			}
			advance += remaining / this.length[seg];
		}
		return startpos + advance;
	}

	private int[] CalcBasisTim(int lapslow = 0, int lapfast = 0)
	{
		int[] limits = new int[3];
		// Interpolates from lapslow at basis 0 to lapfast at basis 1: lapslow 9010, lapfast 7000,
		// basis 0.5 and rap 1 give 8005.
		float lapTime = (lapslow - lapfast) * (1f - Rule.machineBasis()) + lapfast;
		lapTime *= this.rap;
		// Limits are 1%, 2.5% and 4% over, each rounded down to a multiple of 10: 8005 gives 8080,
		// 8200 and 8320.
		limits[0] = 10 * (int)(lapTime * 1.01f / 10f);
		limits[1] = 10 * (int)(lapTime * 1.025f / 10f);
		limits[2] = 10 * (int)(lapTime * 1.04f / 10f);
		return limits;
	}

	/// <summary>
	/// ClassicGuard relies on this order for values 0 to 6.
	/// </summary>
	public enum RoadType
	{
		R_NONE,
		R_FLAT,
		R_SIDE,
		R_WALL,
		R_TUNN,
		R_RAIL,
		R_WAL1,
		R_WAL2,
		R_WAL3
	}
}
