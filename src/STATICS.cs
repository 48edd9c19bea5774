/// <summary>
/// Values shared by the scripts: VIDAS is the lives count, which vidas sets and shows and planeMove
/// lowers.
/// </summary>
public class STATICS {
	public static int VIDAS;
}
