using System;
using Xunit;

public class MatchTests
{
	[Fact]
	public void Scratch()
	{
		using (Play play = new Play())
		{
			string pre = System.IO.File.Exists("/tmp/scratch/new") ? play.NewCareer() : play.ToMenu();
			string[] cmds = System.IO.File.ReadAllLines("/tmp/scratch/cmds.txt");
			System.IO.File.WriteAllText("/tmp/scratch/out.txt", pre + "\n=====\n" + play.Run(cmds));
		}
	}
}
