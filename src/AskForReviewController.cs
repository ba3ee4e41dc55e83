/// <summary>
/// Counts the levels finished in this run.
/// </summary>
public class AskForReviewController : MonoSingletonPersistent<AskForReviewController>
{
	public int finishedLevels;
}
