/// <summary>
/// A static Instance holding one InputController that reads touches.
/// </summary>
public class GameFlowManager
{
	public static readonly GameFlowManager Instance = new GameFlowManager();
	public InputController InputController { get; } = new InputController();
}
