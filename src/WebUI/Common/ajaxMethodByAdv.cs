/*
 * Builds the HTML for an advertisement slot from database rows and returns it through AjaxPro
 * methods. ShowAdv loads the slot's size and form with SetPosition, then fetches the latest ad for
 * that slot. It nests three builders: OpinionType makes the flash object or image tag, OpinionLink
 * wraps it in a link, and OpinionCode wraps that for pop-up or plain display. The ad's script is
 * placed first. When the slot has no ad, ShowDefault builds markup from the default banner row
 * instead. All builders read the instance's private fields, so call order matters.
 */
using System;
using System.Data;
using SqlException = MySqlConnector.MySqlException;
using System.Text;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DataAccess;
using AjaxPro;

namespace WebUI.Common
{
	/// <summary>
	/// ajaxMethodByAdv 的摘要说明。
	/// </summary>
	public class ajaxMethodByAdv 
	{
		protected DAOWeb_TB_ADVINFO dao_advInfo=new DAOWeb_TB_ADVINFO();
		private string _type="";
		private string _filename="";
		private string _filepath="";
		private string _script="";
		private string _form="";
		private string _width="";
		private string _height="";
		private string _position="";
		private string _islink="";
		private string _urllink="";
		private string LinkStr="";
		private string DStr="";
		/// <summary>
		/// These builders are appended to and never cleared, so repeated calls on one instance
		/// return everything built so far.
		/// </summary>
		private StringBuilder TOutStr=new StringBuilder("");
		private StringBuilder IStr=new StringBuilder("");
		private int _ID;
		private int _id;


		/// <summary>
		/// When the position has no row, returns false and keeps the earlier width, height, form
		/// and _ID. ShowAdv ignores the result and queries with whatever _ID holds.
		/// </summary>
		[AjaxMethod()]
		public bool SetPosition(string posTion)
		{
			_position=posTion;
			DataSet ds=dao_advInfo.GetAdvPostionInfo(posTion);
			if(ds.Tables[0].Rows.Count>0)
			{
				_width=ds.Tables[0].Rows[0]["ap_width"].ToString();
				_height=ds.Tables[0].Rows[0]["ap_height"].ToString();
				_form=ds.Tables[0].Rows[0]["af_code"].ToString();
				_ID=System.Convert.ToInt32(ds.Tables[0].Rows[0]["ap_id"].ToString());
				return true;
			}
			else
			{
				return false;
			}
		}
		
		[AjaxMethod()]
		public string OpinionCode(string Value)
		{
			// pop emits a script that opens a window sized to the slot, passing the markup
			// URL-encoded with single quotes turned into %27 so they do not end the JavaScript
			// string. float adds nothing, and any other form appends the markup as it is.
			if(_form=="pop")
			{
				TOutStr=TOutStr.Append("<script language='javascript'>");
				TOutStr=TOutStr.Append("window.open('WebForm1.aspx?OutStr="+HttpUtility.UrlEncode(Value).Replace("'","%27")+"','ADV"+_ID+"','Top=100px,Left=200px,Width="+_width+"px, Height="+_height+"px,toolbar=no,location=no,derectories=no,status=no,menubar=no,scrollbars=no');");
				TOutStr=TOutStr.Append("</script>");
			}
			else if(_form=="float")
			{
				
			}
			else
			{
				TOutStr=TOutStr.Append(Value);
			}
			return TOutStr.ToString();
		}

		[AjaxMethod()]
		public string OpinionType()
		{
			// Only flash and gif type codes add markup.
			if(_type=="flash")
			{
				IStr=IStr.Append("<object classid=clsid:d27cdb6e-ae6d-11cf-96b8-444553540000 codebase=http://download.macromedia.com/pub/shockwave/cabs/flash/swflash.cab version=7,0,0,0 width="+_width+" height="+_height+" id=bannerindex align=middle>");
				IStr=IStr.Append("<param name=allowScriptAccess value=sameDomain />");
				IStr=IStr.Append("<param name=movie value="+_filepath+" />");
				IStr=IStr.Append("<param name=quality value=high />");
				IStr=IStr.Append("<param name=wmode value=transparent />");
				IStr=IStr.Append("<param name=bgcolor value=#ffffff />");
				IStr=IStr.Append("<embed src=pop_fla.swf quality=high wmode=transparent bgcolor=#ffffff name=bannerindex align=middle allowScriptAccess=sameDomain type=application/x-shockwave-flash pluginspage=http://www.macromedia.com/go/getflashplayer />");
				IStr=IStr.Append("</object>");
			}
			else if(_type=="gif")
			{
				IStr=IStr.Append("<img width="+_width+" height="+_height+" border=0 src="+_filepath+">");
            }

            return IStr.ToString();
		}


		[AjaxMethod()]
		public string ShowAdv(string Position)
		{
			SetPosition(Position);
				string returnStr=null;
			try
			{
				DataSet ds=dao_advInfo.GetLastAdvInfo(_ID.ToString());
				if(ds.Tables[0].Rows.Count>0)
				{
					_id=System.Convert.ToInt32(ds.Tables[0].Rows[0]["ai_id"].ToString());
					_filename=ds.Tables[0].Rows[0]["ai_filename"].ToString();
					_filepath=ds.Tables[0].Rows[0]["ai_filepath"].ToString();
					_type=ds.Tables[0].Rows[0]["at_code"].ToString();
					_islink=ds.Tables[0].Rows[0]["ai_islink"].ToString();
					_urllink=ds.Tables[0].Rows[0]["ai_urllink"].ToString();
					_script=ds.Tables[0].Rows[0]["ai_script"].ToString();
					// Type markup is built first, then the link around it, then the form wrapper.
					returnStr=_script+OpinionCode(OpinionLink(OpinionType()));
				}
				else
					returnStr=ShowDefault();
			}
			catch(Exception ex)
			{
				returnStr="广告显示失败"+ex.Message.ToString();
			}
			return returnStr;
		}

		[AjaxMethod()]
		public string OpinionLink(string Value)
		{
			// _islink must parse as an integer, or the FormatException becomes ShowAdv's failure
			// message. 0 means no link, 1 a fixed site page keyed by ai_id, 2 the ad's own URL.
			// Any other number returns the previous LinkStr.
			switch(System.Convert.ToInt32(_islink))
			{
				case 0:
					LinkStr=Value;
					break;
				case 1:
					LinkStr="<a href=\"http://www.district-portal.example/website/ADV/ShowD.jsp?aid="+_id+"\" target=\"_blank\">"+Value+"</a>";
					break;
				case 2:
					LinkStr="<a href='"+_urllink+"' target='_blank'>"+Value+"</a>";
					break;
			}
			return LinkStr;
		}		

		/// <summary>
		/// 显示首页顶部广告
		/// </summary>
		/// <returns></returns>
		[AjaxMethod()]
		public string ShowDefault()
		{
			try
			{
				// Uses the fixed home_headbanner position and skips OpinionLink, so the default
				// banner gets no link. _form still comes from the last SetPosition call, and only
				// MySqlConnector exceptions are caught.
				_position="home_headbanner";
				DataSet ds=dao_advInfo.GetAdvInfo(_position);
				if(ds.Tables[0].Rows.Count>0)
				{
					_filename=ds.Tables[0].Rows[0]["ap_filename"].ToString();
					_filepath=ds.Tables[0].Rows[0]["ap_filepath"].ToString();
					_type=ds.Tables[0].Rows[0]["at_code"].ToString();
					DStr=OpinionType();
					DStr=OpinionCode(DStr);
				}
				else
					DStr="";
			}
			catch(SqlException ex)
			{
				DStr="广告显示失败"+ex.Message.ToString();
			}
			return DStr;
		}

		[AjaxMethod()]
		public string CC(string usrename)
		{
			if(usrename=="aa")
				return "你好";
			else
				return "不好";
		}
	}
}
