// Stand-in for the DevExpress tab control (DevExpress.XtraTab), built on the Windows Forms TabControl:
// pages are TabPages, SelectedTabPage is the selected tab, SelectedPageChanged is raised when the
// selected page changes (by the user or by the code).
using System;
using System.Collections;
using System.Windows.Forms;

namespace DevExpress.XtraTab
{
    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage oPrevPage, XtraTabPage oPage)
        {
            PrevPage = oPrevPage;
            Page = oPage;
        }

        internal XtraTabPage PrevPage { get; }
        internal XtraTabPage Page { get; }
    }

    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    public class XtraTabPage : TabPage
    {
    }

    public class XtraTabPageCollection : IEnumerable
    {
        private readonly XtraTabControl m_oOwner;

        internal XtraTabPageCollection(XtraTabControl oOwner)
        {
            m_oOwner = oOwner;
        }

        public int Count => m_oOwner.BaseTabPages.Count;

        public XtraTabPage this[int iIndex] => (XtraTabPage)m_oOwner.BaseTabPages[iIndex];

        public void Add(XtraTabPage oPage)
        {
            m_oOwner.BaseTabPages.Add(oPage);
            m_oOwner.ApplyPendingSelection();
        }

        public void AddRange(XtraTabPage[] oPages)
        {
            foreach (XtraTabPage oPage in oPages) m_oOwner.BaseTabPages.Add(oPage);
            m_oOwner.ApplyPendingSelection();
        }

        public bool Contains(XtraTabPage oPage) => m_oOwner.BaseTabPages.Contains(oPage);

        public void Remove(XtraTabPage oPage)
        {
            m_oOwner.BaseTabPages.Remove(oPage);
            m_oOwner.RaiseIfChanged();
        }

        public IEnumerator GetEnumerator() => m_oOwner.BaseTabPages.GetEnumerator();
    }

    public class XtraTabControl : TabControl, System.ComponentModel.ISupportInitialize
    {
        private readonly XtraTabPageCollection m_oPages;
        private XtraTabPage m_oPending;
        private XtraTabPage m_oLastPage;

        public XtraTabControl()
        {
            m_oPages = new XtraTabPageCollection(this);
        }

        public event TabPageChangedEventHandler SelectedPageChanged;

        public new XtraTabPageCollection TabPages => m_oPages;

        internal TabPageCollection BaseTabPages => base.TabPages;

        public XtraTabPage SelectedTabPage
        {
            get { return SelectedTab as XtraTabPage; }
            set
            {
                if (value != null && !base.TabPages.Contains(value))
                {
                    m_oPending = value;
                    return;
                }
                SelectedTab = value;
                RaiseIfChanged();
            }
        }

        internal void ApplyPendingSelection()
        {
            if (m_oPending != null && base.TabPages.Contains(m_oPending))
            {
                SelectedTab = m_oPending;
                m_oPending = null;
            }
            RaiseIfChanged();
        }

        internal void RaiseIfChanged()
        {
            XtraTabPage oNow = SelectedTab as XtraTabPage;
            if (oNow == m_oLastPage) return;
            XtraTabPage oPrev = m_oLastPage;
            m_oLastPage = oNow;
            SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(oPrev, oNow));
        }

        /// <summary>
        /// BeginInit and EndInit do nothing in this stub, whereas the DevExpress tab control holds
        /// back its updates between the two calls.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            RaiseIfChanged();
        }
    }
}
