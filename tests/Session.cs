using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The game started as the host starts it, with a save folder of its own. Commands are the host's;
/// Run returns what the host printed for the last of them.
/// </summary>
public sealed class Session : IDisposable
{
	public static readonly string[] MainMenu = { "frames 210" };
	public static readonly string[] LevelGrid = { "frames 210", "click Play", "click 554 280", "click Next" };
	/// <summary>Delivery level 1 running, the tutorial declined.</summary>
	public static readonly string[] Level1 = { "frames 210", "click Play", "click 554 280", "click Next", "click Next", "click OK", "click NO" };
	public static readonly string[] HitchWaterTank = { "move TrJoin 0 1 22.5", "trigger stay Traktor01_join(Clone) vontato_utanfuto_06Water" };

	public readonly string dataPath;
	StringWriter output;

	public Session() : this(Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N")))
	{
	}

	public Session(string dataPath)
	{
		this.dataPath = dataPath;
		output = new StringWriter();
		Program.Start(dataPath, output);
	}

	public GameMain Game { get { return GameObject.Find("Player").GetComponent<GameMain>(); } }

	public string Run(params string[] commands)
	{
		int from = 0;
		foreach( string command in commands )
		{
			from = output.GetStringBuilder().Length;
			Program.Execute(command);
		}
		Assert.Empty(Engine.errors);
		return output.ToString().Substring(from);
	}

	public string Run(string[] flow, params string[] commands)
	{
		Run(flow);
		return Run(commands);
	}

	public void Dispose()
	{
		Engine.Reset();
		if( Directory.Exists(dataPath) )
			Directory.Delete(dataPath, true);
	}
}
