/// <summary>
/// Plain singleton, not a MonoBehaviour, so its Points outlive level loads: the stars of the runs
/// so far, shown on the start panel.
/// </summary>
public class GameManager {
	public static GameManager Instance { get; } = new GameManager();

	public int Points;
}
