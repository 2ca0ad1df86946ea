/*
 * Turns the parsed sources into an assembly with coverage tracing, then hands it to the NUnit GUI.
 * Initialize parses the input and adds a Trace aspect whose before-advice prints each join point
 * it hits. It then runs the weaver passes and drops join points inside classes marked TestFixture.
 * Next it ORs every action's pointcut into that advice, records the matched join points as
 * coverage points keyed by kind, file and line, then weaves and compiles. Run passes the output
 * assembly and those coverage points to the GUI, so it depends on Initialize having succeeded
 * first.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using Briraria.AST;
using Briraria.AST.Crosscuts.JoinPoints;
using Briraria.Weaver;
using Briraria.Utils;
using NUnit.UiKit;
using CoverageUtils;

namespace TestingFramework
{
    public class ConcreteTool : CodeWeaver,AbstractTool
    {
        private CodeCoveragePointCollection CoveragePointCollection; // data structure to store the results
        private CodeAspectDeclaration _traceAspect;
	/// <summary>
	/// Kept as a field so FillUpPointcut can set the advice's pointcut once the join points are
	/// known; AddCoverageNamespace creates it with an empty pointcut.
	/// </summary>
	private CodeMemberAdvice _coverAdvice;
        /// <summary>
        /// Shared by OpenErrorFile, WriteErrors and CloseErrorFile. They hold one open error file
        /// between the open and close calls.
        /// </summary>
        private FileStream errorStream = null;
        private StreamWriter errorWriter = null;
       
        public ConcreteTool():base()
        {
        }
        /// <summary>
        /// Shows errors and warnings together in one message, and only when either list is
        /// non-empty. It does not clear Report, so each phase clears Report before it starts.
        /// </summary>
        private void PrintErrorWarning()
        {
            if (Report.Errors.Count > 0 || Report.Warnings.Count > 0)
            {
               StringBuilder sb = new StringBuilder();
                StringWriter textWriter = new StringWriter(sb);
                Report.PrintErrors(textWriter);
                Report.PrintWarnings(textWriter);

                UserMessage.Display(sb.ToString());
            }
        }

      public int Initialize() 
      {
       // Clearing first means the check below only sees problems from this parse.
       Report.Clear();
       	
       	Environment.Parser.Parse(
	      Environment.CommandLineProcessor.Files,
	      Environment.CommandLineProcessor.Defines);
       
       PrintErrorWarning();
	// Parse errors stop the tool before any weaving; -1 makes RunTool abort.
	if (Report.Errors.Count > 0)   return(-1);
	
       // Add the Coverage namespace to the CodeCompileUnitCollection
	AddCoverageNamespace();

     //////////////////////Code from codeweaver////////////////////
     FirstPass();
	SecondPass();
	ThirdPass();
	// The total is taken before filtering, so it still counts join points inside test fixtures.
	string output="Total number of join points in the program: "+
	                 JoinPointCollection.Count;
	// Filtering comes before FillUpPointcut, so neither the matched join points nor the coverage
	// points include code in TestFixture classes.
	JoinPointCollection = FilterJoinPointCollection(JoinPointCollection);
	FillUpPointcut();
        FourthPass();
        int count=0;
	// Every remaining join point is woven, but only those reporting IsWeavingRequired are counted.
	// For example, 50 total join points of which 12 need weaving display "...program: 50 out of
	// which 12 instrumented."
	IEnumerator enume=JoinPointCollection.GetEnumerator();
	while (enume.MoveNext()) 
	{
	    CodeJoinPoint jp=(CodeJoinPoint) enume.Current;
	    jp.Weave();
	    if (jp.IsWeavingRequired)
		    count++;
	}
        output+=" out of which "+count +" instrumented. ";
        UserMessage.Display(output);
        //////////////////////General stuff////////////////////
        // Now compile the new CodeDOM and bring up the TestUI for running//
	Environment.Compiler.Debug = true;

        /////////////////Hack for the location of the nunit.framework.dll////////////Not the best
        Process program = Process.GetCurrentProcess();
        ProcessModule myModule = program.MainModule;
        string myFilename = myModule.FileName;
        string fullPath = AppDomain.CurrentDomain.BaseDirectory;
        // Removes one trailing backslash from the base directory before combining it with the DLL
        // name; a one-character path is left as it is.
        if (fullPath.Length > 1 && fullPath[fullPath.Length-1] == '\\')
        {
            fullPath = fullPath.Remove(fullPath.Length-1, 1);
        }
        // The compiled tests need the NUnit framework, which is expected next to CodeCov.exe.
        Environment.Params.ReferencedAssemblies.Add(Path.Combine(fullPath, "nunit.framework.dll"));

        // Cleared again so the parse warnings already shown are not repeated with the compile
        // results.
        Report.Clear();

        // Compiles every compile unit, including the added coverage namespace and the woven code,
        // with the parameters built from the command line.
        Environment.Compiler.Compile(
            Environment.Parser.CCUC,
            Environment.Params);

        PrintErrorWarning();
        if (Report.Errors.Count > 0) return(-1);
        return(0);
    }

    public int Run()
    {
	// The cast holds because Environment builds its CommandLineProcessor from a
	// CommandLineArguments instance.
	CommandLineArguments args = (CommandLineArguments)Environment.CommandLineProcessor.ParsedArgs;
	// OutputAssembly is either the command-line value or the name Environment.ExecutableName
	// derives from the source file.
	NUnit.Gui.AppEntry.NUnitMain(args.noload, args.config, Environment.Params.OutputAssembly ,CoveragePointCollection );
	
	return(0);
    }
    
    /// <summary>
    /// Nothing is released here; returning 0 lets RunTool finish successfully.
    /// </summary>
    public int CloseUp()
    {
      return(0);
    }

    /// <summary>
    /// Builds namespace Briraria.CodeCoverage holding aspect Trace with one before-advice that writes
    /// each hit as "&lt;CodeCov&gt;Kind:Location&lt;/CodeCov&gt;" to the console.
    /// </summary>
    private void AddCoverageNamespace()
    {

	//Create namespace with declaration of Trace aspect
	
	CodeNamespace traceNS=ASTFactory.Namespace(null,"Briraria.CodeCoverage");               

	_traceAspect=new CodeAspectDeclaration("Trace");
	_traceAspect.IsAspect=true;
	_traceAspect.TypeAttributes=TypeAttributes.Public;
	// The advice starts with an empty pointcut expression; FillUpPointcut replaces it once the
	// actions are known.
	_coverAdvice=new CodeMemberBeforeAdvice(new CodeParameterDeclarationExpressionCollection(), new CodePointcutExpression());
	_coverAdvice.Statements.Add(new CodeSnippetStatement("System.Console.Write(\"<CodeCov>\" + thisJoinPoint.Kind + \":\" + thisJoinPoint.Location.ToString()+ \"</CodeCov>\");"));
	_traceAspect.Members.Add(_coverAdvice);
	traceNS.AddType(_traceAspect);

	// add namespace to the parser
	IEnumerator enumerator = Environment.Parser.CCUC.GetEnumerator();
	// Only the first compile unit receives the namespace. If the parser produced no compile units,
	// the namespace is not added at all.
	if (enumerator.MoveNext())
	    {   ((CodeCompileUnit)enumerator.Current).Namespaces.Add(traceNS);
		// The namespace and its Trace type take that unit's source location, so later steps that
		// read SourceLocation on these nodes find a value.
		traceNS.SourceLocation = ((CodeCompileUnit)enumerator.Current).SourceLocation;
		IEnumerator internalenum = traceNS.GetTypeEnumerator();
		// Trace is the only type in the namespace, so one MoveNext reaches it.
		internalenum.MoveNext();
		((CodeTypeDeclaration)internalenum.Current).SourceLocation = ((CodeCompileUnit)enumerator.Current).SourceLocation;
	    }

    }
    /// <summary>
    /// Folds the pointcuts of all actions into one OR chain, left to right: actions A, B and C give
    /// ((A Or B) Or C). It also unions each action's matches against the filtered join points, then
    /// records those matches as coverage points.
    /// </summary>
    private void FillUpPointcut()
    {
	    CodeJoinPointCollection matchedJPC=new CodeJoinPointCollection();
	    CodePointcutExpression pc=null;
	    foreach (CodeTypeMember ctm in ActionCollection)
		{
		    if (ctm is CodeMemberAction)
			{
			    CodeMemberAction cma=(CodeMemberAction) ctm;
			    if (pc==null)
				pc=cma.Pointcuts;
			    else
				pc=new CodePointcutExpression(pc,CodePointcutExpressionType.Or,cma.Pointcuts);
			    // Each action's own pointcut is matched using that action's binding. The Within
			    // clauses added below therefore do not narrow the coverage points.
			    matchedJPC=matchedJPC.Union(cma.Pointcuts.Match(JoinPointCollection,cma.Binding));
			    
			}
		}
	    // Runs even with no actions, leaving an empty coverage collection for Run.
	    BuildCodeCoveragePointCollection(matchedJPC);
	    // attach the pointcuts to the trace Advice
	    if (pc!=null)
		{   pc = new CodePointcutExpression(pc);
		    // in order to avoid wnat pointcut
		    CodeWithinPointcutDesignator w1=new CodeWithinPointcutDesignator("trace");
		    CodePointcutExpression pcw1=new CodePointcutExpression(w1);
		    pc = new CodePointcutExpression(pc,CodePointcutExpressionType.AndBang,pcw1);
		    // in order to avoid wnat pointcut
		    CodeWithinPointcutDesignator w2=new CodeWithinPointcutDesignator("CodeCoveragePoint");
		    CodePointcutExpression pcw2=new CodePointcutExpression(w2);
		    pc = new CodePointcutExpression(pc,CodePointcutExpressionType.AndBang,pcw2);
		    // in order to avoid wnat pointcut
		    CodeWithinPointcutDesignator w3=new CodeWithinPointcutDesignator("CodeCoveragePointCollection");
		    CodePointcutExpression pcw3=new CodePointcutExpression(w3);
		    pc = new CodePointcutExpression(pc,CodePointcutExpressionType.AndBang,pcw3);

		    // With no actions, pc stays null and the advice keeps its empty pointcut.
		    _coverAdvice.Pointcuts=pc;
		}
    }
    
    private CodeJoinPointCollection FilterJoinPointCollection(CodeJoinPointCollection JPC)
    {
      // input: JPC containg join points from cache 
      // output : A new JPC where all join points which are within test cases have been removed
      // reason: we don't need coverage point in the testcases
      CodeJoinPointCollection output=new CodeJoinPointCollection();
      IEnumerator iter=JPC.GetEnumerator();
      bool testPresent=false;
      while (iter.MoveNext())
      {
	  CodeJoinPoint jp=(CodeJoinPoint)iter.Current;
	  CodeTypeDeclaration ctd_loc=null;
	  CodeObject codeparent=jp.Location;
	  testPresent =false;
	  // Walks up Parent links to the nearest enclosing type declaration. Only that type's
	  // attributes are checked, so a class nested inside a fixture is kept unless it carries the
	  // attribute itself.
	  while (codeparent != null)
	      {
		  if (codeparent is CodeTypeDeclaration)
		      {
			  ctd_loc = (CodeTypeDeclaration)codeparent;
			  break;
		      }
		  else
		      codeparent = codeparent.Parent;
	      }
	  // Join points with no enclosing type are dropped as well, and their names are written to the
	  // console.
	  if (ctd_loc == null) 
	      Console.WriteLine(" This join point was excluded because parent was null"+jp.Name);
	  else
	      {IEnumerator enumer = ctd_loc.CustomAttributes.GetEnumerator();
	      while (enumer.MoveNext())
		  {
		      CodeAttributeDeclaration cad = (CodeAttributeDeclaration)enumer.Current;
		      // The attribute name must be exactly "TestFixture" to exclude the join point.
		      if (cad.Name == "TestFixture")
			  testPresent=true;
		  }
	      if (!testPresent) 
	      {
		  output.Add(jp);
	      }
	      if (testPresent)
		  Console.WriteLine(" This join point was excluded "+jp.Name);
	      }
      }
      
  return output;
   

  }
    

  private void BuildCodeCoveragePointCollection(CodeJoinPointCollection matchedJPC)
    {
	CoveragePointCollection=new CodeCoveragePointCollection();
	IEnumerator enumerator=matchedJPC.GetEnumerator();
	while (enumerator.MoveNext())
	    {
		CodeJoinPoint cjp=(CodeJoinPoint) enumerator.Current;
		string key=cjp.Kind+":"+
					    cjp.Location.SourceLocation.FileName + ":" + 
					    cjp.Location.SourceLocation.LineNumber;
		// Two join points of one kind on one line (e.g. "int a, b;") share one point.
		if (CoveragePointCollection.Contains(key)==null)
		    CoveragePointCollection.Add(key);
	    }
    }
    
    
    /// <summary>
    /// Writes a header plus one line per compiler error to error.txt. If the file cannot be opened,
    /// it prints the IOException message and returns without writing.
    /// </summary>
    private void WriteErrors(CompilerResults results) 
    {
        try 
	{
	    errorWriter = OpenErrorFile("error.txt");
        }
        catch(System.IO.IOException e) 
	{
	    Console.WriteLine(e.Message);
	    return;
        }

	String result = "Compilation returned some errors:";
	result += System.Environment.NewLine;

	foreach (CompilerError error in results.Errors) 
	{
	    result += error.ToString() + System.Environment.NewLine;
	}

	errorWriter.Write(result);
	CloseErrorFile();
    }
    
    /// <summary>
    /// Stores the stream and writer in the fields CloseErrorFile uses. It first tries Create with
    /// ReadWrite sharing. On IOException it falls back to OpenOrCreate. An IOException from the
    /// final attempt reaches the caller.
    /// </summary>
    private StreamWriter OpenErrorFile(String name) 
    {
        try 
	{
	    errorStream = new System.IO.FileStream(name, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.ReadWrite);
	    errorWriter = new System.IO.StreamWriter(errorStream);
        }
	catch(System.IO.IOException e) 
	{
	    try 
	    {
		errorStream = new System.IO.FileStream(name, System.IO.FileMode.OpenOrCreate);
		errorWriter = new System.IO.StreamWriter(errorStream);
	    }
	    catch(System.IO.IOException e1) 
	    {
		errorStream = new System.IO.FileStream(name, System.IO.FileMode.OpenOrCreate);
		errorWriter = new System.IO.StreamWriter(errorStream);
	    }
	}
        return errorWriter;
    } 
    
    /// <summary>
    /// The writer is flushed first so its buffered text reaches the stream before the stream is
    /// flushed and both are closed.
    /// </summary>
    private void CloseErrorFile() 
    {
	errorWriter.Flush();
	errorStream.Flush();
	errorWriter.Close();
	errorStream.Close();
    }
  

    }
}
