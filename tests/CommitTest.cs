/*
 * Checks that installing and then committing the PimPal driver installer runs the driver
 * executable from a Driver folder beside the configured assembly path, working in a fresh
 * temporary folder.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.IO;
using Xunit;

public class CommitTest {
  [Fact]
  public void CommitRunsTheDriverInstallerOnTheDriverFolderBesideTheAssembly() {
    string folder = Path.Combine(Path.GetTempPath(), "PimPal " + Guid.NewGuid());
    string driver = Path.Combine(folder, "Driver");
    Directory.CreateDirectory(driver);
    File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PimPalDriver-amd64.exe"), Path.Combine(driver, "PimPalDriver-amd64.exe"));
    var installer = new Gardezo.PimPalUSBDriver.PimPalUSBDriver();
    installer.Context = new InstallContext();
    // No DLL is written at this path; the test only needs its folder to locate Driver.
    installer.Context.Parameters["assemblypath"] = Path.Combine(folder, "PimPalUSBDriver.dll");
    var savedState = new Hashtable();
    installer.Install(savedState);
    installer.Commit(savedState);
    // Expects a log beside the copied executable listing its arguments, one per line.
    Assert.Equal(new[] { "/LM", "/PATH", driver }, File.ReadAllLines(Path.Combine(driver, "PimPalDriver-amd64.exe.log")));
    Directory.Delete(folder, true);
  }
}
