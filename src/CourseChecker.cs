using System;
using System.Collections.Generic;
using System.Linq;

public static class CourseChecker {

	// Gives each point without a shape a plain road, 20 wide and flat at both ends.
	public static void addShape(CourseData data) {
		List<Shape> shapes = new List<Shape>(data.shapes);
		foreach (Point p in data.points) {
			if (data.shapeAtIndex(p.idx) == null) {
				shapes.Add(new Shape { idx = p.idx, type = "ROAD_NORMAL", start = new Section { width = 20 }, end = new Section { width = 20 } });
			}
		}
		data.shapes = shapes.ToArray();
	}

	// One note per fault that would keep Course from building the course; empty when it can.
	public static List<string> check(CourseData data) {
		List<string> notes = new List<string>();
		int n = data.points.Length;
		// Course holds pnum + 2 of its 72 entries.
		if (n < 3 || n > 70) {
			notes.Add(n < 3 ? "ポイントが3個未満です。" : "ポイントが70個を超えています。");
		}
		if (!Enumerable.Range(0, n).All(i => data.points.Count(p => p.idx == i) == 1)) {
			notes.Add("ポイントのidxが0から" + (n - 1) + "までの重複のない番号になっていません。");
		}
		foreach (Point p in data.points) {
			if (data.shapeAtIndex(p.idx) == null) {
				notes.Add("ポイント" + p.idx + "の区画がありません。");
			}
		}
		for (int i = 0; data.effects != null && i < data.effects.Length; i++) {
			if (data.effects[i].position < 0 || data.effects[i].position > n) {
				notes.Add((i + 1) + "番目のエフェクトの位置が0から" + n + "の範囲の外にあります。");
			}
		}
		// The lap runs through the midpoints of the closed loop; midpoints i and i+1 lie half the
		// distance from point i to point i+2 apart. CalcStartPos walks 900 back from the line.
		Point[] q = data.points.OrderBy(p => p.idx).ToArray();
		double lap = 0;
		for (int i = 0; i < n; i++) {
			Point a = q[i], b = q[(i + 2) % n];
			lap += Math.Sqrt((b.x - a.x) * (b.x - a.x) + (b.y - a.y) * (b.y - a.y) + (b.z - a.z) * (b.z - a.z)) / 2;
		}
		if (lap < 1000) {
			notes.Add("コース1周の長さが1000未満です。");
		}
		return notes;
	}
}
