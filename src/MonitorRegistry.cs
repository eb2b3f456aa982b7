/*
 * Holds a public, freely editable list of monitor objects and a flag named AllObjectEnabled that
 * starts as false and has a plain getter and setter.
 */
using GTBStudio.Lib;

using System.Collections.Generic;

namespace App.Controls
{
    internal class MonitorRegistry : GHelper<MonitorRegistry>
    {
        private bool allObjectEnabled = false;
        /// <summary>
        /// Starts with three entries, each an integer from AutomationValueLookup cast to
        /// MonitorObject; the cast does not check that the value is a defined member.
        /// </summary>
        public List<BririNor.NetworkDoctor.MonitorObject> MonitorObjects = new List<BririNor.NetworkDoctor.MonitorObject>()
        {
            (BririNor.NetworkDoctor.MonitorObject)AutomationValueLookup.GetInt(3560),
            (BririNor.NetworkDoctor.MonitorObject)AutomationValueLookup.GetInt(3564),
            (BririNor.NetworkDoctor.MonitorObject)AutomationValueLookup.GetInt(3568)
        };
        private IEnumerable<BririNor.NetworkDoctor.MonitorObject> monitorObjectView;

        public bool AllObjectEnabled
        {
            get
            {
                return allObjectEnabled;
            }
            set
            {
                allObjectEnabled = value;
            }
        }
    }
}
