using System;
using Xunit;
using Xunit.Abstractions;

public class TrainingTests
{
	readonly ITestOutputHelper log;
	public TrainingTests(ITestOutputHelper log) { this.log = log; }

	[Fact]
	public void Scratch()
	{
		using (Play play = new Play())
		{
			string[] cmds = System.IO.File.ReadAllLines("/tmp/tr/cmds.txt");
			System.IO.File.WriteAllText("/tmp/tr/out.txt", play.Run(cmds));
		}
	}
}
