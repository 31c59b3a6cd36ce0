/*
 * Gives typed access to two entries of the shared application DataStore, so every UIHelper
 * instance reads and writes the same login state and settings.
 */
using MelleLix.ZaikoSuite.Framework;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.DataModel.Authorization;

namespace MelleLix.ZaikoSuite.Maui.Common
{
    public class UIHelper
    {
        public UIHelper()
        {
        }

        public LoginStatus LoginStatus 
        {
            // The as cast returns null when the entry is absent or holds another type.
            get { return Framework.Application.Instance.DataStore["LoginStatus"] as LoginStatus; } 
            set { Framework.Application.Instance.DataStore["LoginStatus"] = value; }
        }

        public SystemSettings SystemSettings
        {
            get { return Framework.Application.Instance.DataStore[typeof(SystemSettings).Name] as SystemSettings; }
            set { Framework.Application.Instance.DataStore[typeof(SystemSettings).Name] = value; }
        }
    }
}
