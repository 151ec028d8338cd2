/*
 * A calculator built on BaseCalc that clears the output packet, stamps it with a version,
 * optionally sets up a debug log file and checks the requested action. DoCalc reads Debug and
 * DebugPath from DataIn, falling back to the RPath set by the constructor, and hands action errors
 * to the debug writer instead of throwing them.
 */
using System;
using Library;

namespace SplitCalc
{
   public class SplitCalc:  Library.BaseCalc
   {
      #region <Public Methods>
      public SplitCalc()
      {
         Library.AssemblyInfo info = new Library.AssemblyInfo();
         VNum = info.Version.ToString();
         Comment = info.Description;
         RPath = info.RPath;
         VNum = "1";
      }

      public override void DoCalc(Library.Packet DataPerson, Library.Packet DataIn, Library.Packet DataOut, string Action)
      {
         DataOut.Reset();
         DataOut["Version"] = VNum;
         string Path = String.Empty;
         if (DataIn.GetBoolean("Debug"))
         {
            string Folder = DataIn.GetString("DebugPath");
            if (Folder.Length == 0)
               Folder = RPath;
            // No separator is added, so a DebugPath or RPath of "C:\logs\" gives
            // "C:\logs\SplitCalc.txt", while "C:\logs" gives "C:\logsSplitCalc.txt".
            Path = Folder + "SplitCalc.txt";
            if (System.IO.File.Exists(Path))
            {
               // If the old log can't be deleted, Path becomes empty, so "Debug" is left out of
               // DataOut and the writer gets an empty path.
               try { System.IO.File.Delete(Path); }
               catch { Path = String.Empty; }
            }
            if (Path.Length > 0)
               DataOut["Debug"] = Path;
         }

         Library.Debug D = new Library.Debug(Path);
         try
         {
            switch (Action.Trim().ToUpper())
            {
               // The action is trimmed and uppercased first, so " values " matches; any other
               // action throws and is caught below.
               case "VALUES":   break;
               default: throw new Exception("Unknown action \"" + Action + "\"");
            }
         }
         catch (Exception Err)
         {
            D.Exception(Err.Message);
         }
         // This runs whether the action succeeded or an error was caught.
         D.EndOfData();
      }

      #endregion
   }
}
