/// <summary>
/// Lists the scenes that the game refers to by name.
/// </summary>
public enum SceneName
{
	Main, Title, Game, Ranking, RacketSelect, Training, TrainingSelect, ChallengeSelect
}
