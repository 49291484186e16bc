/// <summary>
/// The garage's colour menu; ind is 0 while it is closed.
/// </summary>
public class CarColor {
	public static int ind;
}
