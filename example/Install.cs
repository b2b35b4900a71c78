using System.Collections;
using System.Configuration.Install;

// Does the Windows setup host's part: hands the installer its context, then installs and commits.
class Install {
  static void Main() {
    var installer = new Gardezo.PimPalUSBDriver.PimPalUSBDriver();
    installer.Context = new InstallContext();
    installer.Context.Parameters["assemblypath"] = installer.GetType().Assembly.Location;
    var savedState = new Hashtable();
    installer.Install(savedState);
    installer.Commit(savedState);
  }
}
