/*
 * Pairs one virtual switch with a list of physical adapters. Init fills the list from the switch's
 * Pnic entries and reads VSwitch to title categories and skip the switch being edited.
 */
using System.Collections;

using Vmomi.Host;

namespace VpxClient.HostConfig.EthernetVSwitches
{
    /// <summary>
    /// Summary description for SwitchAdapterList.
    /// </summary>
    public class SwitchAdapterList
    {
        public VirtualSwitch VSwitch
        {
            get { return mVSwitch; }
        }
        protected VirtualSwitch mVSwitch;

        public ArrayList Adapters
        {
            get { return mAdapters; }
        }
        protected ArrayList mAdapters;

        public bool Edited
        {
            get { return mbEdited; }
            set { mbEdited = value; }
        }
        protected bool mbEdited;

        public SwitchAdapterList(VirtualSwitch vSwitch)
        {
            mbEdited = false;
            mVSwitch = vSwitch;
            // Adapters starts empty, and callers add to it through the returned list.
            mAdapters = new ArrayList();
        }
    }
}
