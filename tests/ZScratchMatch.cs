public class ZScratchMatch
{
	[Xunit.Fact]
	public void Scratch()
	{
		using (Play play = new Play())
		{
			string pre = System.IO.File.Exists("/tmp/scratch/new") ? play.NewCareer() : play.ToMenu();
			System.IO.File.WriteAllText("/tmp/scratch/out.txt", pre + "\n=====\n" + play.Run(System.IO.File.ReadAllLines("/tmp/scratch/cmds.txt")));
		}
	}
}
