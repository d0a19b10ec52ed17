/*
 * Holds fixed per-machine tables, each with ten entries indexed by machine number, plus the label
 * tables the menu draws. The menu reads str_machine, str_spec, str_stage, str_pos and str_rnk; the
 * numeric tables are read only outside this file.
 */
using UnityEngine;

//ゲーム中に使うパラメータ
public class Param {
	public static float[] machine_accel = new float[]{
		0.600f, 0.626f, 0.613f, 0.652f, 0.639f, 0.678f, 0.665f, 0.704f, 0.691f, 0.717f};
	public static float[] machine_steer = new float[]{
		(0.6975108f), (0.7009209f), (0.6992158f), (0.7043309f), (0.7026259f), (0.70774096f), (0.706036f), (0.711151f), (0.709446f), (0.71285605f)};
	public static float[] machine_jumpk = new float[]{
		(1.015f), (1.010f), (1.005f), (1.000f), (1.025f), (1.020f), (1.045f), (1.040f), (1.035f), (1.030f)};
	public static float[] machine_damag = new float[]{
		10.5f, 11.5f, 11.0f, 12.5f, 12.0f, 13.5f, 13.0f, 14.5f, 14.0f, 15.0f};
	/// <summary>
	/// Copies machine 0's values once, when the class is initialised, so later writes to the arrays
	/// do not change these.
	/// </summary>
	public static float machine_accel_auto = machine_accel[0];
	public static float machine_steer_auto = machine_steer[0];
	public static float machine_jumpk_auto = machine_jumpk[0];
	public const float SPD_RACE = 0.0475f;
	public const float SPD_AUTO = 0.0300f;
	public static float[] machine_cam_1 = new float[]{
		0.87f, 0.80f, 0.86f, 0.82f, 0.86f, 0.84f, 0.80f, 0.79f, 0.80f, 0.78f};
	public static float[] machine_cam_0 = new float[]{
		0.78f, 0.78f, 0.78f, 0.78f, 0.78f, 0.78f, 0.78f, 0.78f, 0.78f, 0.78f};
	//推進器の位置とサイズ
	public static Vector3[] jetv_offset = new Vector3[]
	{
        new Vector3(0f, 0.5f, -0.96f),  // 0: G-CONTROL
        new Vector3(0f, 0.44f, -0.99f), // 1: AIR DIVIDE
        new Vector3(0f, 0.46f, -0.95f), // 2: IRON MOLE
        new Vector3(0f, 0.48f, -0.93f), // 3: SAND SHARK
        new Vector3(0f, 0.48f, -1f),    // 4: SPACE RIDER
        new Vector3(0f, 0.46f, -0.98f), // 5: MERCURY
        new Vector3(0f, 0.47f, -0.92f), // 6: ROWDY BEE
        new Vector3(0f, 0.49f, -0.98f), // 7: RED IMPULSE
        new Vector3(0f, 0.47f, -0.94f), // 8: BLACK PEARL
        new Vector3(0f, 0.45f, -0.96f)  // 9: DARK GEAR
    };
	/// <summary>
	/// Paired by index with jetv_offset, one entry per machine.
	/// </summary>
	public static Vector3[] jetv_scale = new Vector3[]
	{
		new Vector3(0.7f, 0.7f, 0.32f),
		new Vector3(0.8f, 0.7f, 0.32f),
		new Vector3(0.9f, 0.55f, 0.32f),
		new Vector3(0.85f, 0.50f, 0.32f),
		new Vector3(0.65f, 0.55f, 0.32f),
		new Vector3(0.9f, 0.55f, 0.32f),
		new Vector3(0.85f, 0.60f, 0.32f),
		new Vector3(0.70f, 0.7f, 0.32f),
		new Vector3(0.90f, 0.6f, 0.32f),
		new Vector3(0.70f, 0.6f, 0.32f)
	};
	public static string[] str_machine = new string[]{
		"G-CONTROL","AIR DIVIDE",
		"IRON MOLE","SAND SHARK","SPACE RIDER","MERCURY","ROWDY BEE","RED IMPULSE","BLACK PEARL","DARK GEAR"};
	public static string[] str_stage = new string[]{
		"DARK DIRT","RED RISING","VAST ROCK","WHIRLPOOL","CRIMSON","RUSTY METAL","DISTANCE"};
	/// <summary>
	/// The menu prints each pair between SPEED and SHIELD; the two numbers in every entry add up to
	/// 100.
	/// </summary>
	public static string[] str_spec = new string[]{
		"14/86","30/70","22/78","46/54","38/62","62/38","54/46","78/22","70/30","86/14"};
	/// <summary>
	/// Index 0 is a dash for no result and index 10 is first place, so results index 0 to 10 here.
	/// </summary>
	public static string[] str_pos = new string[]{
		"-","10TH","9TH","8TH","7TH","6TH","5TH","4TH","3RD","2ND","1ST"};
	/// <summary>
	/// Ranks use indices 0 to 3, with 0 again showing a dash.
	/// </summary>
	public static string[] str_rnk = new string[]{
		"-","BRONZE","SILVER","GOLD"};
	private const float STEER_K = (0.775012f);
	/// <summary>
	/// Evaluates to 10.
	/// </summary>
	private const float DAMAG_K = (2.5f * 4);
	//速度の上昇率
	public const float SPEED_K = (0.908844f);
	public const float DRIFT_K = (1.01592f);
}
