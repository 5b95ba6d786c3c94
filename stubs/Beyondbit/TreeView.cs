// Stand-in for the maker's tree control Beyondbit.CService.WebControls.TreeControl (TreeView, TreeNode, TreeNodeCollection, ITreeViewAsyncCallback).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Beyondbit.CService.WebControls.TreeControl
{
	/// <summary>A page holding a TreeView implements this to hand out a node's children when it is expanded.</summary>
	public interface ITreeViewAsyncCallback
	{
		TreeNodeCollection TreeViewGetChildNodes(TreeNode parentNode);
		string TreeViewGetChildHtml(TreeNode node);
	}

	public class TreeNode
	{
		TreeNodeCollection childNodes = new TreeNodeCollection();

		public TreeNode()
		{
			Text = "";
			Value = "";
			EnableChecked = true;
		}

		public TreeNode(string value, string text) : this()
		{
			Value = value;
			Text = text;
		}

		public string Text { get; set; }
		public string Value { get; set; }
		public string ImageUrl { get; set; }
		public string NavigateUrl { get; set; }
		public string Target { get; set; }
		public bool HasChildNodes { get; set; }
		public bool Expand { get; set; }
		public bool EnableChecked { get; set; }
		public bool Checked { get; set; }

		public TreeNodeCollection ChildNodes
		{
			get { return childNodes; }
		}

		internal object Save()
		{
			ArrayList kids = new ArrayList();
			foreach (TreeNode n in childNodes) kids.Add(n.Save());
			return new object[] { Text, Value, ImageUrl, NavigateUrl, Target, HasChildNodes, Expand, EnableChecked, Checked, kids };
		}

		internal static TreeNode Load(object state)
		{
			object[] a = (object[])state;
			TreeNode n = new TreeNode((string)a[1], (string)a[0]);
			n.ImageUrl = (string)a[2];
			n.NavigateUrl = (string)a[3];
			n.Target = (string)a[4];
			n.HasChildNodes = (bool)a[5];
			n.Expand = (bool)a[6];
			n.EnableChecked = (bool)a[7];
			n.Checked = (bool)a[8];
			foreach (object k in (ArrayList)a[9]) n.ChildNodes.Add(Load(k));
			return n;
		}
	}

	public class TreeNodeCollection : IEnumerable
	{
		List<TreeNode> list = new List<TreeNode>();

		public void Add(TreeNode node)
		{
			list.Add(node);
		}

		public int Count
		{
			get { return list.Count; }
		}

		public TreeNode this[int index]
		{
			get { return list[index]; }
		}

		public IEnumerator GetEnumerator()
		{
			return list.GetEnumerator();
		}
	}

	/// <summary>
	/// Renders nested lists; each node with EnableChecked gets a checkbox (a radio button when MultiSelect is
	/// false) inside the tree's div, value = node Value, data-t = node Text. Client helpers:
	/// bbTreeChecked(treeClientId) returns [{value,text}], bbTreeReturn(treeClientId) hands the ticked nodes,
	/// joined with ",", to the opener's bbSelectSet(value, text) and closes the window.
	/// A node with HasChildNodes and no loaded children asks the page (ITreeViewAsyncCallback) for them when opened.
	/// </summary>
	public class TreeView : WebControl, IPostBackDataHandler
	{
		TreeNodeCollection childNodes = new TreeNodeCollection();

		public TreeNodeCollection ChildNodes
		{
			get { return childNodes; }
		}

		public bool MultiSelect
		{
			get { object o = ViewState["MultiSelect"]; return o == null ? true : (bool)o; }
			set { ViewState["MultiSelect"] = value; }
		}

		string CheckName
		{
			get { return UniqueID + "$chk"; }
		}

		protected override void LoadViewState(object savedState)
		{
			object[] a = (object[])savedState;
			base.LoadViewState(a[0]);
			childNodes = new TreeNodeCollection();
			foreach (object n in (ArrayList)a[1]) childNodes.Add(TreeNode.Load(n));
		}

		protected override object SaveViewState()
		{
			ArrayList nodes = new ArrayList();
			foreach (TreeNode n in childNodes) nodes.Add(n.Save());
			return new object[] { base.SaveViewState(), nodes };
		}

		public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
		{
			string posted = postCollection[CheckName];
			string[] values = posted == null ? new string[0] : posted.Split(',');
			SetChecked(childNodes, values);
			return false;
		}

		static void SetChecked(TreeNodeCollection nodes, string[] values)
		{
			foreach (TreeNode n in nodes)
			{
				if (n.EnableChecked) n.Checked = Array.IndexOf(values, n.Value) >= 0;
				SetChecked(n.ChildNodes, values);
			}
		}

		public void RaisePostDataChangedEvent()
		{
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			HttpRequest req = Page.Request;
			if (req.QueryString["__bbtree"] != UniqueID) return;
			ITreeViewAsyncCallback callback = Page as ITreeViewAsyncCallback;
			if (callback == null) return;
			TreeNode parent = new TreeNode(req.QueryString["__bbval"], req.QueryString["__bbtext"]);
			TreeNodeCollection kids = callback.TreeViewGetChildNodes(parent);
			StringBuilder sb = new StringBuilder();
			if (kids != null)
				foreach (TreeNode n in kids) RenderNode(sb, n, true);
			HttpResponse resp = Page.Response;
			resp.Clear();
			resp.ContentType = "text/html";
			resp.Charset = "utf-8";
			resp.Write(sb.ToString());
			resp.End();
		}

		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			Page.RegisterRequiresPostBack(this);
			Page.ClientScript.RegisterClientScriptBlock(typeof(TreeView), "bbtree", Script, true);
		}

		const string Script =
@"function bbTreeToggle(a){var li=a.parentNode,ul=null;for(var i=0;i<li.childNodes.length;i++)if(li.childNodes[i].tagName=='UL')ul=li.childNodes[i];if(!ul)return;
if(ul.getAttribute('data-load')=='1'){ul.setAttribute('data-load','0');var div=li;while(div&&div.getAttribute('data-uid')==null)div=div.parentNode;
var u=location.href.split('#')[0];u+=(u.indexOf('?')<0?'?':'&')+'__bbtree='+encodeURIComponent(div.getAttribute('data-uid'))+'&__bbval='+encodeURIComponent(li.getAttribute('data-v'))+'&__bbtext='+encodeURIComponent(li.getAttribute('data-t'));
var x=new XMLHttpRequest();x.open('GET',u,true);x.onload=function(){ul.innerHTML=x.responseText;};x.send();ul.innerHTML='<li>...</li>';}
var open=ul.style.display=='none';ul.style.display=open?'':'none';a.innerHTML=open?'-':'+';}
function bbTreeChecked(id){var r=[],els=document.getElementById(id).getElementsByTagName('input');for(var i=0;i<els.length;i++)if(els[i].checked&&els[i].getAttribute('data-t')!=null)r.push({value:els[i].value,text:els[i].getAttribute('data-t')});return r;}
function bbTreeReturn(id){var c=bbTreeChecked(id),v=[],t=[];for(var i=0;i<c.length;i++){v.push(c[i].value);t.push(c[i].text);}
if(window.opener&&window.opener.bbSelectSet)window.opener.bbSelectSet(v.join(','),t.join(','));window.close();}
";

		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			base.AddAttributesToRender(writer);
			writer.AddAttribute("data-uid", UniqueID);
		}

		protected override HtmlTextWriterTag TagKey
		{
			get { return HtmlTextWriterTag.Div; }
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			StringBuilder sb = new StringBuilder("<ul style=\"list-style:none;padding-left:0\">");
			bool async = Page is ITreeViewAsyncCallback;
			foreach (TreeNode n in childNodes) RenderNode(sb, n, async);
			sb.Append("</ul>");
			writer.Write(sb.ToString());
		}

		void RenderNode(StringBuilder sb, TreeNode n, bool async)
		{
			bool loaded = n.ChildNodes.Count > 0;
			bool lazy = !loaded && n.HasChildNodes && async;
			sb.Append("<li data-v=\"").Append(Attr(n.Value)).Append("\" data-t=\"").Append(Attr(n.Text)).Append("\">");
			if (loaded || lazy)
				sb.Append("<a href=\"#\" style=\"text-decoration:none\" onclick=\"bbTreeToggle(this);return false;\">").Append(loaded && n.Expand ? "-" : "+").Append("</a> ");
			else
				sb.Append("&nbsp;&nbsp;");
			if (n.EnableChecked)
			{
				sb.Append("<input type=\"").Append(MultiSelect ? "checkbox" : "radio").Append("\" name=\"").Append(Attr(CheckName))
					.Append("\" value=\"").Append(Attr(n.Value)).Append("\" data-t=\"").Append(Attr(n.Text)).Append("\"");
				if (n.Checked) sb.Append(" checked");
				sb.Append(">");
			}
			if (!string.IsNullOrEmpty(n.ImageUrl))
				sb.Append("<img src=\"").Append(Attr(ResolveClientUrl(n.ImageUrl))).Append("\" alt=\"\" onerror=\"this.style.display='none'\">");
			if (!string.IsNullOrEmpty(n.NavigateUrl))
			{
				sb.Append("<a href=\"").Append(Attr(ResolveClientUrl(n.NavigateUrl))).Append("\"");
				if (!string.IsNullOrEmpty(n.Target)) sb.Append(" target=\"").Append(Attr(n.Target)).Append("\"");
				sb.Append(">").Append(HttpUtility.HtmlEncode(n.Text)).Append("</a>");
			}
			else
				sb.Append("<span>").Append(HttpUtility.HtmlEncode(n.Text)).Append("</span>");
			if (loaded)
			{
				sb.Append("<ul style=\"list-style:none;padding-left:1.5em").Append(n.Expand ? "" : ";display:none").Append("\">");
				foreach (TreeNode k in n.ChildNodes) RenderNode(sb, k, async);
				sb.Append("</ul>");
			}
			else if (lazy)
				sb.Append("<ul style=\"list-style:none;padding-left:1.5em;display:none\" data-load=\"1\"></ul>");
			sb.Append("</li>");
		}

		static string Attr(string s)
		{
			return HttpUtility.HtmlAttributeEncode(s ?? "");
		}
	}
}
