// フレームで数える時間
public class _Time {

	//1フレームの秒数
	public static float deltaTime { get { return 1 / (_FPS.baseRate * _FPS.frameRate); } }

	/// <summary>
	/// Local wall-clock time, whereas deltaTime is a fixed 1/60.
	/// </summary>
	public static System.DateTime nowDateTime { get { return System.DateTime.Now; } }
}
