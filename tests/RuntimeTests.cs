using System;
using System.Collections.Generic;
using Briraria.Runtime;
using Xunit;

namespace Briraria.Tests
{
	/// <summary>
	/// The rules woven code rests on in Briraria.Runtime.
	/// </summary>
	public class RuntimeTests
	{
		private static IStaticPart SP(int line)
		{
			return new Factory("C.cs", null).MakeSP("EXECUTION", null, line);
		}

		/// <summary>
		/// Records the calls the ADP elements make (non-public on purpose).
		/// </summary>
		private class Recorder
		{
			public List<string> Calls = new List<string>();
			private void First(IJoinpoint jp) { Calls.Add("First"); }
			private void Second(IJoinpoint jp) { Calls.Add("Second"); }
			private void Bound(string self, object target, IJoinpoint jp) { Calls.Add("wrong overload"); }
			private void Bound(Recorder self, object target, IJoinpoint jp) { Calls.Add(self.Calls.Count + ":" + target + ":" + jp.Location); }
			private object Around(IJoinpoint jp, AroundADP adp) { return (int)adp.Invoke(jp) + 1; }
			public int Add_Briraria_Original(int a, int b) { return a + b; }
			private static int Twice_Briraria_Original(int a) { return 2 * a; }
			public void Fail_Briraria_Original() { throw new InvalidOperationException("original"); }
		}

		[Fact]
		public void LocationIsFileColonLineAndKindIsTheStaticPartKind()
		{
			Factory f = new Factory("C.cs", typeof(RuntimeTests));
			IStaticPart sp = f.MakeSP("IfStatement", f.MakeFSig("Private", "x", null, null), 12);
			IJoinpoint jp4 = Factory.MakeJP(sp, this, null, true);
			IJoinpoint jp5 = Factory.MakeJP(sp, null, null, null, new object[] { 1 });
			Assert.Equal("C.cs:12", jp4.Location.ToString());
			Assert.Equal("C.cs:12", jp5.Location.ToString());
			Assert.Equal("IfStatement", jp4.Kind);
			Assert.Equal(new object[] { 1 }, jp5.Args);
		}

		[Fact]
		public void CombineAndRemoveTwoElementsByTargetAndName()
		{
			Recorder r = new Recorder();
			ADP a = ADP.Create(r, "First", null, 4);
			ADP both = ADP.Combine(ADP.Combine(null, a), ADP.Create(r, "Second", null, 4));
			both.Invoke(Factory.MakeJP(SP(1), null, null, null));
			Assert.Equal(new[] { "First", "Second" }, r.Calls);

			r.Calls.Clear();
			ADP.Remove(both, ADP.Create(r, "First", null, 4)).Invoke(Factory.MakeJP(SP(1), null, null, null));
			Assert.Equal(new[] { "Second" }, r.Calls);

			Assert.Same(both, ADP.Remove(both, ADP.Create(new Recorder(), "First", null, 4)));
			Assert.Null(ADP.Remove(ADP.Remove(both, ADP.Create(r, "Second", null, 4)), ADP.Create(r, "First", null, 4)));
			Assert.Null(ADP.Remove(null, a));
		}

		[Fact]
		public void AnElementCallsANonPublicMethodWithThisTargetAndJoinPoint()
		{
			Recorder r = new Recorder();
			ADP.Create(r, "Bound", typeof(Recorder), 0, null, 1, typeof(IJoinpoint), 4)
				.Invoke(Factory.MakeJP(SP(7), r, "tgt", null));
			Assert.Equal(new[] { "0:tgt:C.cs:7" }, r.Calls);
			Assert.Throws<MissingMethodException>(() => ADP.Create(r, "Bound", null, 4, null, 5, null, 0, null, 1));
		}

		[Fact]
		public void AnAroundChainProceedsToTheOriginal()
		{
			Recorder r = new Recorder();
			AroundADP around = AroundADP.Create(r, "Around", null, 4, null, 5);
			AroundADP chain = AroundADP.Combine(around, null, AroundADP.CreateOriginal(r, null, "Add_Briraria_Original"));
			Assert.Equal(6, chain.Invoke(Factory.MakeJP(SP(3), r, null, 0, new object[] { 2, 3 })));

			Type t = AroundADP.LookUpType("Briraria.Tests.RuntimeTests+Recorder");
			Assert.Same(typeof(Recorder), t);
			chain = AroundADP.Combine(around, AroundADP.CreateOriginal(null, t, "Twice_Briraria_Original"));
			Assert.Equal(9, chain.Invoke(Factory.MakeJP(SP(3), null, null, 0, new object[] { 4 })));

			chain = AroundADP.Combine(chain, AroundADP.CreateOriginal(r, null, "Fail_Briraria_Original"));
			chain = AroundADP.Remove(chain, AroundADP.CreateOriginal(null, t, "Twice_Briraria_Original"));
			Assert.Throws<InvalidOperationException>(() => AroundADP.Remove(chain, around).Invoke(Factory.MakeJP(SP(3), r, null, null)));
		}
	}
}
