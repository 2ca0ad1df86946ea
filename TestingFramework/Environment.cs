/*
 * Holds the program's shared services in static fields. These are the command-line processor,
 * parser, compiler and code generator, each created on first access, plus compiler parameters
 * built from the command line. InitEnvironment must run first: it stores the error writer the
 * parser is built with, processes the arguments and fills Params. It also subscribes
 * ExecutableName to entry-point and type-declaration visits, so the output assembly can take its
 * name from a source file.
 */
using System;
using System.CodeDom.Compiler;
using System.IO;
using Briraria.AST;
using Briraria.CodeCompilation;
using Briraria.CodeGeneration;
using Briraria.Parser;
using Briraria.Utils;
using NUnit.UiKit;
using CodeCompiler = Briraria.CodeCompilation.CodeCompiler;
using CodeGenerator = Briraria.CodeGeneration.CodeGenerator;

namespace TestingFramework
{
	public class Environment
	{

		private static Environment instance = null;
		private static CommandLineProcessor clp = null;
		private static Parser parser = null;
		private static CodeCompiler compiler = null;
		private static CodeGenerator codegenerator = null;
		private static string errorString = null;
		private static TextWriter errorReporter = null;	
		private static CompilerParameters parameters = null;
	
		private Environment()
		{
		}

		/// <summary>
		/// Created on first access; the other members are static, so the instance carries no state.
		/// </summary>
		public static Environment Instance
		{
			get
			{
			if (instance == null)
			{
			    instance = new Environment();
			}
			return instance;
			}
		 }

		/// <summary>
		/// Creates a processor if none exists yet; InitEnvironment replaces it with one that has
		/// processed the real arguments.
		/// </summary>
		public static CommandLineProcessor CommandLineProcessor
		{
			get
			{
			if (clp == null)
			{
			    clp = new CommandLineProcessor(new CommandLineArguments());
			}
			return clp;
			}
		}

		public static CodeCompiler Compiler
		{
                    get
                    {
			if (compiler == null)
			{
			    compiler = new CodeCompiler();
			}
			return compiler;
                    }
		}

		public static CodeGenerator CodeGenerator
		{
                    get
                    {
			if (codegenerator == null)
			{
			    codegenerator = new CodeGenerator();
			}
			return codegenerator;
                    }
		}
		/// <summary>
		/// Built once, on first access, with whatever error writer is stored at that moment.
		/// Accessing it before InitEnvironment would create it with no writer.
		/// </summary>
		public static Parser Parser
		{
			get
			{
			if (parser == null)
			{
			    parser = new Parser(errorReporter);
			}
			return parser;
			}
		}
		/// <summary>
		/// Null until InitEnvironment has run.
		/// </summary>
		public static CompilerParameters Params
		{
			get
			{
			    return parameters;
			}
		}

		/// <summary>
		/// Throws on a null writer and ends the process with -1 if argument processing fails;
		/// otherwise it returns 0.
		/// </summary>
		public static int InitEnvironment(String[] args, TextWriter errorReporter)
		{

			if (errorReporter == null) throw new System.ArgumentNullException("errorReporter","Environment needs to be intialized with a text writer for error reporting purposes");
			Environment.errorReporter = errorReporter;

			clp = new CommandLineProcessor(new CommandLineArguments());

			if (clp.Process(args) < 0)
			  {
			    System.Environment.Exit(-1);
			  }

			parameters = CompilerUtils.CompilerParametersFromCmdArgs(clp.ParsedArgs);
		        // These handlers stay subscribed for the rest of the run, so every later AST visit
		        // can set the output name.
		        ASTAnnouncer.CodeEntryPointMethodVisited += new EventHandler (ExecutableName);
		        ASTAnnouncer.CodeTypeDeclarationVisited += new EventHandler (ExecutableName);	
			return 0;
		}

		/// <summary>
		/// An entry point names the output only when none is set. Any other object is treated as a
		/// type declaration and renames only the placeholder "default.exe". Either way the name is
		/// the source file passed through RemoveExtension, followed by .exe or .dll depending on
		/// GenerateExecutable.
		/// </summary>
		public static void ExecutableName(Object o, EventArgs e)
		{
			if (o is CodeEntryPointMethod)
			{
			   if (Params != null && Params.OutputAssembly == null)
			   {
			    CodeEntryPointMethod cep = (CodeEntryPointMethod)o;
			    string fileName = CompilerUtils.RemoveExtension(cep.SourceLocation.FileName);
			    if (Params.GenerateExecutable)
			    {
				Params.OutputAssembly=fileName+".exe";
			    }
			    else
			    {
				Params.OutputAssembly=fileName+".dll";
			    }
			   }

			}
			else
			{
			if (Params != null && Params.OutputAssembly != null && Params.OutputAssembly == "default.exe") 
			{
				// The cast assumes that anything other than an entry point comes from the
				// type-declaration event; both events are subscribed to this handler.
				CodeTypeDeclaration cd = (CodeTypeDeclaration)o;
				string fileName = CompilerUtils.RemoveExtension(cd.SourceLocation.FileName);
				if (Params.GenerateExecutable)
				{
				     Params.OutputAssembly = fileName+".exe";
				}
				else
				{
				     Params.OutputAssembly = fileName+".dll";
				}
			}
			}

		}

	}
}
