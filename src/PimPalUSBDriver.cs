/*
 * Once installation commits, this installer runs a driver setup program from a "Driver" folder
 * beside the installed assembly. It picks the 64-bit or 32-bit executable to match the operating
 * system and waits for it to finish. Install and Rollback only defer to the base class.
 */
using System;
using System.ComponentModel;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;

namespace Gardezo.PimPalUSBDriver {
  [RunInstaller(true)]
  public class PimPalUSBDriver : System.Configuration.Install.Installer {
 
     private System.ComponentModel.IContainer components;
    
     public PimPalUSBDriver() {

        InitializeComponent();
     }
     
     public override void Install(System.Collections.IDictionary savedState)
     {
        base.Install(savedState);
     }

     public override void Commit(System.Collections.IDictionary savedState)
     {
        base.Commit(savedState);
        
        // The "assemblypath" install parameter supplies the folder; the path is quoted after /PATH
        // so spaces in it survive.
        String path = Path.GetDirectoryName(Context.Parameters["assemblypath"]);
        path = Path.Combine(path, "Driver");

        using(Process process = new Process()) {
           process.EnableRaisingEvents = false;
           process.StartInfo.Arguments = "/LM /PATH \"" + path + "\"";

           // IntPtr.Size is 8 in a 64-bit process, and PROCESSOR_ARCHITEW6432 is set for a 32-bit
           // process on 64-bit Windows, so either case selects amd64.
           if(8 == IntPtr.Size || !String.IsNullOrEmpty(Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432")))
               process.StartInfo.FileName = Path.Combine(path, "PimPalDriver-amd64.exe");
           else
               process.StartInfo.FileName = Path.Combine(path, "PimPalDriver-x86.exe");

           process.Start();
           // Commit blocks until the driver program exits; its exit code is not read.
           process.WaitForExit();
        }
     }

     public override void Rollback(System.Collections.IDictionary savedState) {
        base.Rollback(savedState);
     }

     public override void Uninstall(System.Collections.IDictionary savedState) {
     }

     protected override void Dispose(bool disposing) {
       if(disposing && components != null) {
          components.Dispose();
       }
       base.Dispose(disposing);
     }
 
     private void InitializeComponent() {
        components = new System.ComponentModel.Container();
     }
   }
}
