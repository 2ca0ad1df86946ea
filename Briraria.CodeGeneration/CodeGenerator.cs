using System;
using System.Collections;
using Briraria.AST;
using Briraria.Utils;

using System.IO;
using System.Text;

namespace Briraria.CodeGeneration {
  public class CodeGenerator {
    #region Properties
    #region Debug
    private bool debug;

    /// <summary>
    /// The setter also sets the shared generator's Debug flag, so both stay in step.
    /// </summary>
    public bool Debug {
      get { return debug; }
      set {
        debug = value;
        cg.Debug = value;
      }
    }
    #endregion

    #region Pragma Generation

    private BrirariaCodeGenerator cg;
    #endregion
    #endregion

    #region Methods
    public virtual void Generate(CodeCompileUnitCollection ccuc, FileInfoCollection files) {

      IEnumerator unitEnumerator = ccuc.GetEnumerator();
      IEnumerator fileEnumerator = files.GetEnumerator();
      // Stops at the shorter collection: with three units and two files, the third unit gets no
      // output.
      while (unitEnumerator.MoveNext() && fileEnumerator.MoveNext()) {

        StringBuilder sb = new StringBuilder();

        TextWriter debugWriter = new StringWriter(sb);

        FileStream target;
        // Example: source /src/a.cs maps to /src/Eoswrkdir/a.cs, and FileMode.Create overwrites
        // any existing file there.
        String targetPath = Path.Combine(((FileInfo) (fileEnumerator.Current)).DirectoryName, "Eoswrkdir", ((FileInfo) (fileEnumerator.Current)).Name);
        try {
          target =
            File.Open(targetPath,
                      FileMode.Create,
                      FileAccess.ReadWrite,
                      FileShare.ReadWrite);

        } catch (DirectoryNotFoundException) {
          // Creates the missing folder and retries the open once. An IOException is only printed,
          // so the retry may still throw.
          DirectoryInfo sourceDirectory = new DirectoryInfo(((FileInfo) fileEnumerator.Current).Directory.ToString());
          try {
            sourceDirectory.CreateSubdirectory("Eoswrkdir");
          } catch (System.IO.IOException e) {
            Console.WriteLine(e.Message);
          }

          target =
            File.Open(targetPath,
                      FileMode.Create,
                      FileAccess.ReadWrite,
                      FileShare.ReadWrite);
        }
        StreamWriter fileWriter = new StreamWriter(target);

        // In debug mode the unit is generated twice, first into a string for the console.
        if (debug) cg.GenerateCodeFromCompileUnit((CodeCompileUnit) unitEnumerator.Current, debugWriter);
        if (debug)
          Console.WriteLine("Briraria generated weaved code: " +
                            Environment.NewLine + sb.ToString());

        cg.GenerateCodeFromCompileUnit((CodeCompileUnit) unitEnumerator.Current, fileWriter);

        // Flushing the StreamWriter first moves its buffered text into the stream before the
        // stream is closed.
        fileWriter.Flush();
        target.Flush();
        target.Close();
      }
    }
    #endregion

    public CodeGenerator() {
      this.debug = false;
      cg = new BrirariaCodeGenerator();
      cg.Pragma = false;
    }
  }
}
