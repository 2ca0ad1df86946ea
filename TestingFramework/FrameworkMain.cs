/*
 * The program entry point. It prints a banner, creates a string-backed error writer, initializes
 * Environment with the arguments, builds a tool through the factory and runs its phases in order.
 * On failure it shows the gathered error text and exits with -1.
 */
using System;
using System.Text;
using System.IO;
using NUnit.UiKit;

namespace TestingFramework
{
	class FrameworkMain
	{
		private static StringBuilder sb;
		private static StringWriter errorReporter;

		/// <summary>
		/// Single-threaded apartment for the GUI that the tool starts later.
		/// </summary>
		[STAThread]
    		static void Main(string[] args)
    		{
		        printinfo();
		        
		        sb = new StringBuilder();
		        errorReporter = new StringWriter(sb);

				if (Environment.InitEnvironment(args, errorReporter) < 0) 
				{
                    UserMessage.Display("Error initializing environment: " + sb.ToString());
				    System.Environment.Exit(-1);
				}

				AbstractToolFactory factory = new ConcreteToolFactory();
				AbstractTool tool = factory.CreateTool();
						
        		if (RunTool(tool) < 0) 
				{
                    // Text written to the error writer passed to InitEnvironment collects in sb
                    // and is appended to this message.
                    UserMessage.Display("Error encountered" + sb.ToString());
				    System.Environment.Exit(-1);
				}
		}

		/// <summary>
		/// Runs Initialize, Run and CloseUp in that order and stops at the first negative result,
		/// returning it.
		/// </summary>
		private static int RunTool(AbstractTool tool)
		{
			int result = 0;
 			if ((result = tool.Initialize()) < 0) return result;
 			if ((result = tool.Run()) < 0) 		 return result;	
 			if ((result = tool.CloseUp()) < 0)	 return result;
		return result;
		}

		private static void printinfo()
		{
		    Console.WriteLine("CodeCov Framework version 0.01 \nCopyright (C) Example Institute 2003. All rights reserved.\n");
		}
	
	}
}
