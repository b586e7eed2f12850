// Stand-in for the DevExpress navigation bar (DevExpress.XtraNavBar), built on a scrolling Panel of links:
// each visible group is a header button (a click folds or unfolds it) followed by one LinkLabel per
// visible item link; a click on an enabled link raises the item's LinkClicked.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraNavBar
{
    public enum NavBarViewKind { Default, ExplorerBar, NavigationPane, SideBar }

    public enum NavBarGroupStyle { Default, LargeIconsText, SmallIconsText, LargeIconsList, SmallIconsList, ControlContainer }

    public class NavElement : Component
    {
        private string m_sCaption = string.Empty;
        private bool m_bVisible = true;

        internal event EventHandler Changed;

        public object Tag { get; set; }

        public string Name { get; set; }

        public string Caption
        {
            get { return m_sCaption; }
            set { m_sCaption = value ?? string.Empty; OnChanged(); }
        }

        public bool Visible
        {
            get { return m_bVisible; }
            set { m_bVisible = value; OnChanged(); }
        }

        internal void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class NavBarItem : NavElement
    {
        private bool m_bEnabled = true;
        private Image m_oSmallImage;
        private int m_iSmallImageIndex = -1;

        public event NavBarLinkEventHandler LinkClicked;

        public bool Enabled
        {
            get { return m_bEnabled; }
            set { m_bEnabled = value; OnChanged(); }
        }

        public Image SmallImage
        {
            get { return m_oSmallImage; }
            set { m_oSmallImage = value; OnChanged(); }
        }

        public int SmallImageIndex
        {
            get { return m_iSmallImageIndex; }
            set { m_iSmallImageIndex = value; OnChanged(); }
        }

        internal void RaiseLinkClicked(NavBarItemLink oLink)
        {
            LinkClicked?.Invoke(this, new NavBarLinkEventArgs(oLink));
        }
    }

    public class NavBarItemLink
    {
        public NavBarItemLink(NavBarItem oItem)
        {
            Item = oItem;
        }

        public NavBarItem Item { get; }
    }

    public class NavBarLinkEventArgs : EventArgs
    {
        public NavBarLinkEventArgs(NavBarItemLink oLink)
        {
            Link = oLink;
        }

        public NavBarItemLink Link { get; }
    }

    public delegate void NavBarLinkEventHandler(object sender, NavBarLinkEventArgs e);

    public class NavLinkCollection : IEnumerable<NavBarItemLink>
    {
        private readonly List<NavBarItemLink> m_oLinks = new List<NavBarItemLink>();
        private readonly NavBarGroup m_oGroup;

        internal NavLinkCollection(NavBarGroup oGroup)
        {
            m_oGroup = oGroup;
        }

        public int Count => m_oLinks.Count;

        public NavBarItemLink this[int iIndex] => m_oLinks[iIndex];

        public void AddRange(NavBarItemLink[] oLinks)
        {
            m_oLinks.AddRange(oLinks);
            m_oGroup.OnChanged();
        }

        public void Clear()
        {
            m_oLinks.Clear();
            m_oGroup.OnChanged();
        }

        public IEnumerator<NavBarItemLink> GetEnumerator() => m_oLinks.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => m_oLinks.GetEnumerator();
    }

    public class NavBarGroup : NavElement
    {
        private bool m_bExpanded;

        public NavBarGroup()
        {
            ItemLinks = new NavLinkCollection(this);
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public bool Expanded
        {
            get { return m_bExpanded; }
            set { m_bExpanded = value; OnChanged(); }
        }

        /// <summary>
        /// GroupStyle is stored but never read by this stub, which lays every group out as a list
        /// of text links. In DevExpress, this style chooses between large or small icons, with or
        /// without text, or a control container.
        /// </summary>
        public NavBarGroupStyle GroupStyle { get; set; }

        public NavLinkCollection ItemLinks { get; }
    }

    public class NavBarGroupCollection : IEnumerable<NavBarGroup>
    {
        private readonly List<NavBarGroup> m_oGroups = new List<NavBarGroup>();
        private readonly NavBarControl m_oOwner;

        internal NavBarGroupCollection(NavBarControl oOwner)
        {
            m_oOwner = oOwner;
        }

        public int Count => m_oGroups.Count;

        public NavBarGroup this[int iIndex] => m_oGroups[iIndex];

        public void AddRange(NavBarGroup[] oGroups)
        {
            foreach (NavBarGroup oGroup in oGroups)
            {
                m_oGroups.Add(oGroup);
                oGroup.Changed += m_oOwner.OnElementChanged;
            }
            m_oOwner.RequestLayout();
        }

        public IEnumerator<NavBarGroup> GetEnumerator() => m_oGroups.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => m_oGroups.GetEnumerator();
    }

    public class NavItemCollection : IEnumerable<NavBarItem>
    {
        private readonly List<NavBarItem> m_oItems = new List<NavBarItem>();
        private readonly NavBarControl m_oOwner;

        internal NavItemCollection(NavBarControl oOwner)
        {
            m_oOwner = oOwner;
        }

        public int Count => m_oItems.Count;

        public void Add(NavBarItem oItem)
        {
            m_oItems.Add(oItem);
            oItem.Changed += m_oOwner.OnElementChanged;
            m_oOwner.RequestLayout();
        }

        public void AddRange(NavBarItem[] oItems)
        {
            foreach (NavBarItem oItem in oItems) Add(oItem);
        }

        public IEnumerator<NavBarItem> GetEnumerator() => m_oItems.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => m_oItems.GetEnumerator();
    }

    public class OptionsNavPane
    {
        public int ExpandedWidth { get; set; }
    }

    public class NavBarControl : Panel, ISupportInitialize
    {
        private bool m_bLayoutPending;
        private int m_iInit;

        public NavBarControl()
        {
            Groups = new NavBarGroupCollection(this);
            Items = new NavItemCollection(this);
            AutoScroll = true;
            BackColor = SystemColors.Window;
        }

        /// <summary>
        /// ActiveGroup is set when a link is clicked, but this stub does not read it when laying
        /// out: every visible group keeps its own header and links. In the DevExpress
        /// NavigationPane style, the active group decides which group's content is shown.
        /// </summary>
        public NavBarGroup ActiveGroup { get; set; }
        public object ContentButtonHint { get; set; }
        public NavBarGroupCollection Groups { get; }
        public NavItemCollection Items { get; }
        public OptionsNavPane OptionsNavPane { get; } = new OptionsNavPane();
        /// <summary>
        /// PaintStyleKind and View are stored but never read by this stub, which always draws plain
        /// buttons and link labels. In DevExpress, these choose the painting style of the whole
        /// bar.
        /// </summary>
        public NavBarViewKind PaintStyleKind { get; set; }
        public int ShowHintInterval { get; set; }
        /// <summary>
        /// Images are never drawn in this stub: neither SmallImages nor an item's SmallImage or
        /// SmallImageIndex reaches the LinkLabel that BuildLinks makes. DevExpress shows each
        /// link's small image beside its caption.
        /// </summary>
        public ImageList SmallImages { get; set; }
        public ViewInfo.XPExplorerBarViewInfoRegistrator View { get; set; }

        public void BeginInit()
        {
            m_iInit++;
        }

        public void EndInit()
        {
            if (m_iInit > 0) m_iInit--;
            RequestLayout();
        }

        internal void OnElementChanged(object sender, EventArgs e)
        {
            RequestLayout();
        }

        internal void RequestLayout()
        {
            if (m_iInit > 0) return;
            if (!IsHandleCreated)
            {
                BuildLinks();
                return;
            }
            if (m_bLayoutPending) return;
            m_bLayoutPending = true;
            BeginInvoke((MethodInvoker)delegate { m_bLayoutPending = false; BuildLinks(); });
        }

        /// <summary>Lays the groups and their links out from top to bottom.</summary>
        private void BuildLinks()
        {
            SuspendLayout();
            List<Control> oOld = new List<Control>();
            foreach (Control oCtl in Controls) oOld.Add(oCtl);
            Controls.Clear();
            foreach (Control oCtl in oOld) oCtl.Dispose();

            int iTop = 2;
            int iWidth = Math.Max(60, ClientSize.Width - 4);
            foreach (NavBarGroup oGroup in Groups)
            {
                if (!oGroup.Visible) continue;
                NavBarGroup oThisGroup = oGroup;
                Button btnHeader = new Button();
                btnHeader.Text = (oGroup.Expanded ? "\u25BE " : "\u25B8 ") + oGroup.Caption;
                btnHeader.TextAlign = ContentAlignment.MiddleLeft;
                btnHeader.FlatStyle = FlatStyle.Flat;
                btnHeader.Font = new Font(Font, FontStyle.Bold);
                btnHeader.SetBounds(2, iTop, iWidth, 24);
                btnHeader.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
                btnHeader.Click += delegate { oThisGroup.Expanded = !oThisGroup.Expanded; };
                Controls.Add(btnHeader);
                iTop += 26;
                if (!oGroup.Expanded) continue;
                foreach (NavBarItemLink oLink in oGroup.ItemLinks)
                {
                    NavBarItem oItem = oLink.Item;
                    if (oItem == null || !oItem.Visible) continue;
                    NavBarItemLink oThisLink = oLink;
                    LinkLabel lnkItem = new LinkLabel();
                    lnkItem.Text = oItem.Caption;
                    lnkItem.Enabled = oItem.Enabled;
                    lnkItem.AutoSize = false;
                    lnkItem.SetBounds(20, iTop, iWidth - 20, 20);
                    lnkItem.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
                    lnkItem.LinkClicked += delegate
                    {
                        ActiveGroup = oThisGroup;
                        oThisLink.Item.RaiseLinkClicked(oThisLink);
                    };
                    Controls.Add(lnkItem);
                    iTop += 22;
                }
                iTop += 4;
            }
            ResumeLayout();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            RequestLayout();
        }
    }
}

namespace DevExpress.XtraNavBar.ViewInfo
{
    public class XPExplorerBarViewInfoRegistrator
    {
    }
}
