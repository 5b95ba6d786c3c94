// Stand-in for the AjaxPro library: AjaxMethod attribute, Utility.RegisterTypeForAjax and the handler serving proxies and calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.SessionState;
using System.Web.UI;

namespace AjaxPro
{
	/// <summary>
	/// Only ReadWrite exists in this stub; AjaxPro's enum also offers Read and None.
	/// </summary>
	public enum HttpSessionStateRequirement
	{
		ReadWrite
	}

	/// <summary>Marks a method that client script may call through the type's proxy.</summary>
	[AttributeUsage(AttributeTargets.Method)]
	public class AjaxMethodAttribute : Attribute
	{
		public AjaxMethodAttribute()
		{
		}

		/// <summary>
		/// The argument is ignored in this stub: the handler implements IRequiresSessionState, so
		/// every method gets read-write session state, while AjaxPro uses the argument to choose
		/// the session access of the call.
		/// </summary>
		public AjaxMethodAttribute(HttpSessionStateRequirement requireSessionState)
		{
		}
	}

	public static class Utility
	{
		/// <summary>
		/// Adds to the current page the proxy script of the type: each [AjaxMethod] becomes
		/// Namespace.Type.Method(args..., [callback(res), [context]]), res.value / res.error;
		/// without a callback the call is synchronous and returns res.
		/// </summary>
		public static void RegisterTypeForAjax(Type type)
		{
			Page page = HttpContext.Current.Handler as Page;
			if (page == null) return;
			string url = page.ResolveUrl("~/ajaxpro/" + type.FullName + "," + type.Assembly.GetName().Name + ".ashx");
			page.ClientScript.RegisterClientScriptInclude(typeof(Utility), type.FullName, url);
		}
	}

	/// <summary>
	/// Serves ~/ajaxpro/Namespace.Type,Assembly.ashx: GET gives the proxy script, POST ?m=Method with a JSON
	/// object of the arguments by name calls the method and answers {"value":...,"error":...}.
	/// </summary>
	public class AjaxHandler : IHttpHandler, IRequiresSessionState
	{
		public bool IsReusable
		{
			get { return true; }
		}

		public void ProcessRequest(HttpContext context)
		{
			string name = VirtualPathUtility.GetFileName(context.Request.FilePath);
			name = HttpUtility.UrlDecode(name.Substring(0, name.Length - ".ashx".Length));
			Type type = FindType(name);
			if (type == null)
			{
				context.Response.StatusCode = 404;
				return;
			}
			if (context.Request.HttpMethod == "POST")
				Invoke(context, type, context.Request.QueryString["m"]);
			else
				WriteProxy(context, type);
		}

		static Type FindType(string name)
		{
			Type t = Type.GetType(name, false);
			if (t != null) return t;
			string typeName = name.Split(',')[0];
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				t = a.GetType(typeName, false);
				if (t != null) return t;
			}
			return null;
		}

		static List<MethodInfo> AjaxMethods(Type type)
		{
			List<MethodInfo> list = new List<MethodInfo>();
			foreach (MethodInfo m in type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static))
				if (m.IsDefined(typeof(AjaxMethodAttribute), true)) list.Add(m);
			return list;
		}

		const string Core =
@"if(!window.bbAjaxCall){
window.bbAjaxNs=function(n){var o=window,p=n.split('.');for(var i=0;i<p.length;i++){o=o[p[i]]=o[p[i]]||{};}return o;};
window.bbAjaxCall=function(url,m,names,args){var a={},i;for(i=0;i<names.length;i++)a[names[i]]=args[i];
var cb=typeof args[names.length]=='function'?args[names.length]:null,ctx=args[names.length+1];
var x=new XMLHttpRequest();x.open('POST',url+'?m='+encodeURIComponent(m),cb!=null);x.setRequestHeader('Content-Type','application/json; charset=utf-8');
var done=function(){var r;try{r=JSON.parse(x.responseText);}catch(e){r={value:null,error:{Message:x.responseText}};}r.request=x;r.context=ctx;return r;};
if(cb){x.onreadystatechange=function(){if(x.readyState==4)cb(done());};x.send(JSON.stringify(a));return null;}
x.send(JSON.stringify(a));return done();};
}
";

		static void WriteProxy(HttpContext context, Type type)
		{
			StringBuilder sb = new StringBuilder(Core);
			string url = HttpUtility.JavaScriptStringEncode(context.Request.FilePath);
			sb.Append("(function(){var o=bbAjaxNs('").Append(HttpUtility.JavaScriptStringEncode(type.FullName)).Append("');\n");
			foreach (MethodInfo m in AjaxMethods(type))
			{
				List<string> names = new List<string>();
				foreach (ParameterInfo p in m.GetParameters()) names.Add("'" + HttpUtility.JavaScriptStringEncode(p.Name) + "'");
				sb.Append("o['").Append(m.Name).Append("']=function(){return bbAjaxCall('").Append(url).Append("','").Append(m.Name)
					.Append("',[").Append(string.Join(",", names.ToArray())).Append("],arguments);};\n");
			}
			sb.Append("})();\n");
			context.Response.ContentType = "text/javascript";
			context.Response.Charset = "utf-8";
			context.Response.Write(sb.ToString());
		}

		static void Invoke(HttpContext context, Type type, string methodName)
		{
			JavaScriptSerializer json = new JavaScriptSerializer();
			json.MaxJsonLength = int.MaxValue;
			Dictionary<string, object> answer = new Dictionary<string, object>();
			try
			{
				MethodInfo method = AjaxMethods(type).Find(delegate (MethodInfo m) { return m.Name == methodName; });
				if (method == null) throw new MissingMethodException(type.FullName, methodName);
				string body;
				using (StreamReader r = new StreamReader(context.Request.InputStream, Encoding.UTF8)) body = r.ReadToEnd();
				IDictionary<string, object> posted = body.Trim() == "" ? new Dictionary<string, object>() : json.Deserialize<Dictionary<string, object>>(body);
				ParameterInfo[] ps = method.GetParameters();
				object[] args = new object[ps.Length];
				for (int i = 0; i < ps.Length; i++)
				{
					object v;
					posted.TryGetValue(ps[i].Name, out v);
					args[i] = ToType(json, v, ps[i].ParameterType);
				}
				object target = method.IsStatic ? null : Activator.CreateInstance(type);
				object result;
				try
				{
					result = method.Invoke(target, args);
				}
				catch (TargetInvocationException e)
				{
					throw e.InnerException;
				}
				answer["value"] = ToJson(result);
				answer["error"] = null;
			}
			catch (Exception e)
			{
				answer["value"] = null;
				answer["error"] = new Dictionary<string, object> { { "Message", e.Message }, { "Type", e.GetType().FullName } };
			}
			context.Response.ContentType = "application/json";
			context.Response.Charset = "utf-8";
			context.Response.Write(json.Serialize(answer));
		}

		static object ToType(JavaScriptSerializer json, object v, Type t)
		{
			if (v == null) return t.IsValueType ? Activator.CreateInstance(t) : null;
			if (t.IsInstanceOfType(v)) return v;
			Type u = Nullable.GetUnderlyingType(t) ?? t;
			if (u == typeof(string)) return Convert.ToString(v, CultureInfo.InvariantCulture);
			if (u.IsPrimitive || u == typeof(decimal) || u == typeof(DateTime)) return Convert.ChangeType(v, u, CultureInfo.InvariantCulture);
			return json.ConvertToType(v, t);
		}

		/// <summary>DataSet/DataTable become {Tables:[{Rows:[{column:value}]}]} / {Rows:[...]}; the rest as is.</summary>
		static object ToJson(object value)
		{
			DataSet ds = value as DataSet;
			if (ds != null)
			{
				ArrayList tables = new ArrayList();
				foreach (DataTable t in ds.Tables) tables.Add(ToJson(t));
				return new Dictionary<string, object> { { "Tables", tables } };
			}
			DataTable dt = value as DataTable;
			if (dt != null)
			{
				ArrayList rows = new ArrayList();
				foreach (DataRow row in dt.Rows)
				{
					Dictionary<string, object> r = new Dictionary<string, object>();
					foreach (DataColumn c in dt.Columns) r[c.ColumnName] = row.IsNull(c) ? null : row[c];
					rows.Add(r);
				}
				return new Dictionary<string, object> { { "Rows", rows } };
			}
			return value;
		}
	}
}
