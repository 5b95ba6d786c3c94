// Stand-in for the maker's picker control Beyondbit.CService.WebControls.SelectControl.SelectButton.
using System;
using System.Collections.Specialized;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Beyondbit.CService.WebControls.SelectControl
{
	/// <summary>
	/// A text box showing SelectedText, a hidden field holding SelectedValue and a button that opens DialogUrl
	/// in a new window. The dialog answers with window.opener.bbSelectSet(value, text) (the tree's
	/// bbTreeReturn(id) does that); then the client function named by SelectFunction, if any, is called
	/// with (value, text).
	/// </summary>
	public class SelectButton : WebControl, IPostBackDataHandler
	{
		public string SelectedText
		{
			get { return (string)ViewState["SelectedText"] ?? ""; }
			set { ViewState["SelectedText"] = value; }
		}

		public string SelectedValue
		{
			get { return (string)ViewState["SelectedValue"] ?? ""; }
			set { ViewState["SelectedValue"] = value; }
		}

		public string DialogUrl
		{
			get { return (string)ViewState["DialogUrl"] ?? ""; }
			set { ViewState["DialogUrl"] = value; }
		}

		public string SelectFunction
		{
			get { return (string)ViewState["SelectFunction"] ?? ""; }
			set { ViewState["SelectFunction"] = value; }
		}

		public bool Readonly
		{
			get { object o = ViewState["Readonly"]; return o == null ? false : (bool)o; }
			set { ViewState["Readonly"] = value; }
		}

		public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
		{
			string text = postCollection[UniqueID + "$t"];
			string value = postCollection[UniqueID + "$v"];
			if (text != null) SelectedText = text;
			if (value != null) SelectedValue = value;
			return false;
		}

		public void RaisePostDataChangedEvent()
		{
		}

		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			Page.RegisterRequiresPostBack(this);
			Page.ClientScript.RegisterClientScriptBlock(typeof(SelectButton), "bbselect",
@"var bbSelectTarget=null;
function bbSelectOpen(id,url,fn){bbSelectTarget={id:id,fn:fn};window.open(url,'bbselect','width=420,height=520,scrollbars=yes,resizable=yes');}
function bbSelectSet(v,t){var s=bbSelectTarget;if(!s)return;document.getElementById(s.id+'_v').value=v;document.getElementById(s.id+'_t').value=t;if(s.fn&&window[s.fn])window[s.fn](v,t);}
", true);
		}

		protected override HtmlTextWriterTag TagKey
		{
			get { return HtmlTextWriterTag.Span; }
		}

		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
			if (!string.IsNullOrEmpty(CssClass)) writer.AddAttribute(HtmlTextWriterAttribute.Class, CssClass);
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			writer.AddAttribute(HtmlTextWriterAttribute.Type, "text");
			writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID + "_t");
			writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID + "$t");
			writer.AddAttribute(HtmlTextWriterAttribute.Value, SelectedText);
			if (!Width.IsEmpty) writer.AddStyleAttribute(HtmlTextWriterStyle.Width, Width.ToString());
			if (Readonly) writer.AddAttribute(HtmlTextWriterAttribute.ReadOnly, "readonly");
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();

			writer.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
			writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID + "_v");
			writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID + "$v");
			writer.AddAttribute(HtmlTextWriterAttribute.Value, SelectedValue);
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();

			writer.AddAttribute(HtmlTextWriterAttribute.Type, "button");
			writer.AddAttribute(HtmlTextWriterAttribute.Value, "选择");
			writer.AddAttribute(HtmlTextWriterAttribute.Onclick, "bbSelectOpen('" + ClientID + "','"
				+ HttpUtility.JavaScriptStringEncode(DialogUrl == "" ? "" : ResolveClientUrl(DialogUrl)) + "','" + HttpUtility.JavaScriptStringEncode(SelectFunction) + "')");
			if (!Enabled) writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();
		}
	}
}
