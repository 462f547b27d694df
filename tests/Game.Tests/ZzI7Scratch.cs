using UnityEngine;
using Xunit;
using Xunit.Abstractions;
public class ZzI7Scratch
{
	readonly ITestOutputHelper o; public ZzI7Scratch(ITestOutputHelper o) { this.o = o; }
	[Fact]
	public void T()
	{
		var sw = System.Diagnostics.Stopwatch.StartNew();
		TestGame.Start("MainUI");
		o.WriteLine("start " + sw.ElapsedMilliseconds); sw.Restart();
		Engine.Frames(100);
		o.WriteLine("100 frames fuel10 " + sw.ElapsedMilliseconds); sw.Restart();
		GameManager.Instance.M_nFuel = 9;
		Engine.Frames(100);
		o.WriteLine("100 frames fuel9 " + sw.ElapsedMilliseconds); sw.Restart();
		Time.fixedDeltaTime = 0.4f;
		Engine.Frames(100);
		o.WriteLine("100 frames fdt " + sw.ElapsedMilliseconds); sw.Restart();
		
	}
}
