/*
 * Stateless easing curves that mirror the result for negative input, plus an integer counter that
 * climbs to a cycle length and back.
 */
using UnityEngine;

public class Anim{

	public static float Curve1(float k, float n){
		float ret = Mathf.Abs (k);
		ret *= (1 + n);
		if (ret < 1) {
			ret = ret * ret;
		} else {
			ret = 1 + 2 * (ret - 1);
		}
		// Dividing by 1+2n maps k=1 back to 1: |k|·(1+n) gives 1+n, and the linear branch gives
		// 1+2n.
		ret /= (1 + 2 * n);
		if (k < 0) {
			ret = -ret;
		}
		return ret;
	}

	public static float Curve2(float k){
		float ret = Mathf.Abs (k) * 2;
		if (ret < 1) {
			ret = ret * ret;
		} else {
			ret = -(ret - 2) * (ret - 2) + 2;
		}
		ret /= 2;
		if (k < 0) {
			ret = -ret;
		}
		return ret;
	}

	public static int RoundNumber(int num, int cycle){
		int x = num % cycle;
		int y = num / cycle % 2;
		// With cycle 3, num 3, 4, 5, 6 gives 3, 2, 1, 0.
		return num % (2 * cycle) - 2 * y * x;
	}
}
