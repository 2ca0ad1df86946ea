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
    private bool CodeGenerator_Debug;

    public bool Debug {
      get { return CodeGenerator_Debug; }
      set {
        CodeGenerator_Debug = value;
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

      IEnumerator ccuce = ccuc.GetEnumerator();
      IEnumerator fe = files.GetEnumerator();
      // Pairs units and files by position and stops at the shorter list, so extra units or files
      // are silently skipped.
      while (ccuce.MoveNext() && fe.MoveNext()) {

        StringBuilder sb = new StringBuilder();

        TextWriter tw1 = new StringWriter(sb);

        FileStream target;
        // The output keeps the source file's name but goes into an Eoswrkdir subfolder of the
        // source file's directory.
        String procpacktarget = Path.Combine(((FileInfo) (fe.Current)).DirectoryName, "Eoswrkdir", ((FileInfo) (fe.Current)).Name);
        try {
          target =
            File.Open(procpacktarget,
                      FileMode.Create,
                      FileAccess.ReadWrite,
                      FileShare.ReadWrite);

        } catch (DirectoryNotFoundException) {
          DirectoryInfo direc = new DirectoryInfo(((FileInfo) fe.Current).Directory.ToString());
          try {
            // An IOException here is only printed; the retry below then throws if the folder still
            // does not exist.
            direc.CreateSubdirectory("Eoswrkdir");
          } catch (System.IO.IOException e) {
            Console.WriteLine(e.Message);
          }

          target =
            File.Open(procpacktarget,
                      FileMode.Create,
                      FileAccess.ReadWrite,
                      FileShare.ReadWrite);
        }
        StreamWriter tw2 = new StreamWriter(target);

        // The debug copy is generated into a separate in-memory writer, so the unit is generated
        // twice when debugging.
        if (CodeGenerator_Debug) cg.GenerateCodeFromCompileUnit((CodeCompileUnit) ccuce.Current, tw1);
        if (CodeGenerator_Debug)
          Console.WriteLine("Briraria generated weaved code: " +
                            Environment.NewLine + sb.ToString());

        cg.GenerateCodeFromCompileUnit((CodeCompileUnit) ccuce.Current, tw2);

        // The StreamWriter buffers, so it must be flushed before the stream is closed or the tail
        // of the code is lost.
        tw2.Flush();
        target.Flush();
        target.Close();
      }
    }
    #endregion

    public CodeGenerator() {
      this.CodeGenerator_Debug = false;
      cg = new BrirariaCodeGenerator();
      cg.Pragma = false;
    }
  }
}
