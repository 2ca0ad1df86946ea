/*
 * Weaves aspects into code in five ordered passes driven by the ASTVisitor base. The first, second
 * and fourth passes call VisitOnlyTypes, the third calls the full Visit, and the fifth weaves
 * every join point gathered in JoinPointCollection. The passes share the six collections created
 * in the constructor, and each collection is handed to the helper objects built before a visit.
 * Weave runs the passes in order and stops at the first pass after which Report holds errors.
 */
namespace Briraria.Weaver {
	using System;
	using System.IO;
	using System.Collections;
	using Briraria.Utils;
	using Briraria.AST;
	using Briraria.AST.Crosscuts.JoinPoints;
	using ActionCollector = TestingFramework.ActionCollector;

	public class CodeWeaver : ASTVisitor {

		protected CodeJoinPointCollection JoinPointCollection;
		protected CodeTypeMemberCollection BindingCollection;
		protected CodeTypeMemberCollection AdviceCollection;
		protected CodeTypeMemberCollection IntroductionCollection;
		protected CodeTypeMemberCollection DeclareCollection;
		protected CodeTypeMemberCollection ActionCollection;

		private FileStream joinPointStream;
		private StreamWriter joinPointWriter;

		/// <summary>
		/// Null means FifthPass weaves without writing a join point listing; Weave sets it from its
		/// argument on each call.
		/// </summary>
		private string JoinPointOutputFile;
		
		public CodeWeaver() {
			JoinPointCollection = new CodeJoinPointCollection();
			BindingCollection = new CodeTypeMemberCollection();
			AdviceCollection = new CodeTypeMemberCollection();
			IntroductionCollection = new CodeTypeMemberCollection();
			DeclareCollection = new CodeTypeMemberCollection();
			ActionCollection = new CodeTypeMemberCollection();
			JoinPointOutputFile = null;
		}

		protected IntroductionCollector intc;
		// VisiteOnlyTypes
		protected void FirstPass() {
			// The introduction collector is kept in a field and the declare collector is a local;
			// both receive collections that later passes read.
			intc = new IntroductionCollector(IntroductionCollection);
			DeclareCollector dc = new DeclareCollector(DeclareCollection);
			VisitOnlyTypes();
		}
	
		protected IntroductionPlanner ip;
		// VisitOnlyTypes
		protected void SecondPass() {
			// Plans from the introductions gathered in FirstPass, so SecondPass must run after
			// FirstPass.
			ip = new IntroductionPlanner(IntroductionCollection);
			VisitOnlyTypes();
		}
	
		// Visit
		protected void ThirdPass() {
			SpecChecker sc = new SpecChecker();
			JoinPointCollector jpc = new JoinPointCollector(JoinPointCollection);
			AdviceCollector ac = new AdviceCollector(AdviceCollection);
			BindingCollector bc = new BindingCollector(BindingCollection);
			DeclareProcessor dp = new DeclareProcessor(DeclareCollection);
			ActionCollector aconc = new ActionCollector(ActionCollection);
			Visit();
		}
	
		protected AspectBuilder ab;
		// VisitOnlyTypes
		protected void FourthPass() {
			// Built from the join points gathered during ThirdPass's full visit.
			ab = new AspectBuilder(JoinPointCollection);
			VisitOnlyTypes();
		}

		protected void FifthPass() {
			IEnumerator JoinPointEnumerator = JoinPointCollection.GetEnumerator();
			if(JoinPointOutputFile != null) {
				try {
					// If opening fails with IOException, error -2005 is reported and no join point
					// is woven at all, which Weave then sees through the error count.
					joinPointWriter = OpenJoinPointFile(JoinPointOutputFile);
				}
				catch (IOException e) {
					Console.WriteLine(e.Message);
					Report.Error(-2005, "Join point output file not found. " +
						"Exception text follows: " + Environment.NewLine + e.Message);
					return;
				}

				while(JoinPointEnumerator.MoveNext()) {
					CodeJoinPoint cjp = (CodeJoinPoint)JoinPointEnumerator.Current;
					cjp.Weave();
					// Checked after Weave, so the listing holds only the join points whose weaving
					// was required.
					if(cjp.IsWeavingRequired)
						joinPointWriter.WriteLine(cjp.Name);
				}
				CloseJoinPointFile();
			}
			else {				
				while(JoinPointEnumerator.MoveNext()) {					
					CodeJoinPoint cjp = (CodeJoinPoint)JoinPointEnumerator.Current;
					cjp.Weave();
				}
			}
		}
	
		private StreamWriter OpenJoinPointFile(string name) {
			try {
				// The first attempt creates or truncates the file and lets others read and write
				// it. On IOException the fallbacks use OpenOrCreate with default sharing, and an
				// exception from the last attempt reaches the catch in FifthPass.
				joinPointStream = new FileStream(name, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
				joinPointWriter = new StreamWriter(joinPointStream);
			}
			catch(IOException) {
				try {
					joinPointStream = new FileStream(name, FileMode.OpenOrCreate);
					joinPointWriter = new StreamWriter(joinPointStream);
				}
				catch(IOException) {
					joinPointStream = new FileStream(name, FileMode.OpenOrCreate);
					joinPointWriter = new StreamWriter(joinPointStream);
				}
			}
			return joinPointWriter;
		}
	
		private void CloseJoinPointFile() {
			// The writer is flushed before the stream so its buffered text reaches the stream
			// before both are closed.
			joinPointWriter.Flush();
			joinPointStream.Flush();
			joinPointWriter.Close();
			joinPointStream.Close();
		}
	
		public int Weave(CodeCompileUnitCollection ccuc, string JoinPointOutputFile) {
			this.JoinPointOutputFile = JoinPointOutputFile;
			FirstPass();
			// Example: two errors after FirstPass make Weave return -2 and skip the remaining
			// passes; 0 means all five passes ran without a reported error.
			if(Report.Errors.Count > 0)
				return -Report.Errors.Count;
	
			SecondPass();
			if(Report.Errors.Count > 0)
				return -Report.Errors.Count;
	
			ThirdPass();
			if(Report.Errors.Count > 0)
				return -Report.Errors.Count;
	
			FourthPass();
			if(Report.Errors.Count > 0)
				return -Report.Errors.Count;
	
			FifthPass();
			if(Report.Errors.Count > 0)
				return -Report.Errors.Count;

			return 0;
		}

		protected override void RegisterCallBacks() {}
		protected override void UnRegisterCallBacks() {}
	}
}
