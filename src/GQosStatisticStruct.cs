/*
 * Declares three internal helper classes, each deriving from GHelper with itself as the type
 * argument and having an empty public constructor.
 */
using GTBStudio.Lib;

namespace App.Controls {

  internal class SessionHelper : GHelper<SessionHelper>
  {
    public SessionHelper() { }
  }

  internal class ProbeHelper : GHelper<ProbeHelper> {
    public ProbeHelper() { }
  }

  internal class ReportHelper : GHelper<ReportHelper> {
    public ReportHelper() { }
  }
}
