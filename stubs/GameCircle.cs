// Stand-in for the GameCircle (leaderboards and sign-in) Android plugin: no service here, so init
// only writes a line and no event is ever raised.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Stands in for a leaderboard and sign-in plugin: init only logs, and the GameCircleManager events
/// are never raised, so handlers added to them never run, unlike the real plugin, which answers
/// through them.
/// </summary>
public static class GameCircle
{
	public static void init(bool supportsAchievements)
	{
		Debug.Log("[GameCircle] no service");
	}
}

public class GameCircleLeaderboard
{
	public List<string> scores = new List<string>();
}

public static class GameCircleManager
{
	public static event Action serviceReadyEvent;
	public static event Action<string> serviceNotReadyEvent;
	public static event Action<string> playerAliasReceivedEvent;
	public static event Action<string> playerAliasFailedEvent;
	public static event Action<string> submitScoreFailedEvent;
	public static event Action submitScoreSucceededEvent;
	public static event Action<string> requestLeaderboardsFailedEvent;
	public static event Action<List<GameCircleLeaderboard>> requestLeaderboardsSucceededEvent;
	public static event Action<string> requestLocalPlayerScoreFailedEvent;
	public static event Action<string, string> requestLocalPlayerScoreSucceededEvent;
	public static event Action<string> requestScoresFailedEvent;
	public static event Action<GameCircleLeaderboard> requestScoresSucceededEvent;
	public static event Action<string> updateAchievementFailedEvent;
	public static event Action updateAchievementSucceededEvent;
	public static event Action<string> loadIconFailedEvent;
	public static event Action<string> loadIconSucceededEvent;
	public static event Action onAlreadySynchronizedEvent;
	public static event Action onConflictDeferralEvent;
	public static event Action onGameUploadSuccessEvent;
	public static event Action<string> onSynchronizeFailureEvent;
	public static event Action onNewGameDataEvent;
	public static event Action onPlayerCancelledEvent;
	public static event Action<string> onRevertFailureEvent;
	public static event Action onRevertedGameDataEvent;
}
