using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using System.Xml;

using MitaZaCF.Web.Hosting;
using MitaZaCF.Web.UI;
using System.Diagnostics;
using App.Http;


namespace MitaZaCF.Web
{
	/// <summary>
	/// Handles an Aspx page request
	/// </summary>
	public sealed partial class PageHandler : IHttpHandler
	{
		private const string CODEBEHIND = "CodeBehind";
		private const string INHERITS = "Inherits";
		private const string AUTOEVENTWIREUP = "AutoEventWireup";
		private const string PAGE = "Page";
		private static Dictionary<string, Type> _typeCache = new Dictionary<string, Type>();
		private static Dictionary<Type, MitaZaCF.Web.UI.Page> _pageCache = new Dictionary<Type, MitaZaCF.Web.UI.Page>();

		private readonly string _fullpath;
		private string _mimeType;
		private HttpResponse _response;

		/// <summary>
		/// Initializes a new instance of the <see cref="PageHandler"/> class.
		/// </summary>
		/// <param name="filePath">The file path.</param>
		/// <param name="mimeType">Type of the MIME.</param>
		public PageHandler(string filePath, string mimeType)
		{
            _fullpath = filePath;
			_mimeType = mimeType;
		}

		/// <summary>
		/// Gets a value indicating whether another request can use the <see cref="T:System.Web.IHttpHandler"/> instance.
		/// </summary>
		/// <value></value>
		/// <returns>true if the <see cref="T:System.Web.IHttpHandler"/> instance is reusable; otherwise, false.</returns>
		public bool IsReusable
		{
			get { return false; }
		}

		/// <summary>
		/// Enables processing of HTTP Web requests by a custom HttpHandler that implements the <see cref="T:System.Web.IHttpHandler"/> interface.
		/// </summary>
		/// <param name="context">An <see cref="T:System.Web.HttpContext"/> object that provides references to the intrinsic server objects (for example, Request, Response, Session, and Server) used to service HTTP requests.</param>
		public void ProcessRequest(HttpContext context)
		{
			_response = context.Response;

			_response.ContentType = ContentTypeMap.GetContentType(ResourceTable.db(2828));
			ProcessFile();
			_response.Flush();
		}

		private void ProcessFile()
		{
			// The same parser instance strips directives from the raw text first and later builds
			// the page content, so both calls share it.
			DirectiveParser directiveParser = DirectiveParser.Create();
			CodeBehindInfo info;
			string contentDTD;
			
			string content = string.Empty;
            // The whole page file is read into memory; the finally block releases the file handle
            // even when reading throws.
            StreamReader reader = System.IO.File.OpenText(_fullpath);
            try
            {
                content = reader.ReadToEnd();
            }
            finally
            {
                if (reader != null)
                {
                    reader.Dispose();
                }
            }

			// Directives are removed here and returned through info and contentDTD; info supplies
			// the assembly and type used below.
			content = directiveParser.ParseDirectives(content, out contentDTD, out info);

			content = content.Trim();

			// Resolves the code-behind type, consulting the static cache first; a null result
			// means the class was not found in the assembly.
			Type t = CreatePageType(info.CodeBehindAssemblyName, info.CodeBehindTypeName);

			if (t == null)
			{
				throw new TypeLoadException(string.Format("Could not load type {0}.{1}",
					info.CodeBehindAssemblyName,
					info.CodeBehindTypeName));
			}

			MitaZaCF.Web.UI.Page p = CreatePageFromType(t);
			p.DTDHeader = contentDTD;
			p.AspxInfo = info;

			// generate the pagecontent and "insert" it into the page itself
			string realContent;
			try
			{
				// Builds the page content with the page as target; XML parse errors surface to the
				// caller as an HttpException rather than an XmlException.
				realContent = directiveParser.ParseControls(p, content);
			}
			catch (XmlException ex)
			{
				throw new HttpException(HttpErrorCode.ExUnknown, ex.Message);
			}

			p.OnPreInit(EventArgs.Empty);

			p.Content = realContent;

			// A request counts as a postback only when the form carries the view-state field, so a
			// plain GET is never a postback.
			p.IsPostBack = p.Request.Form[StaticStrings.FORMVIEWSTATE] != null;

			IPostBackEventHandler handler = null;
			string arg = null;

			if (p.IsPostBack)
			{
				// The handler and argument are read before Init so they are available when
				// postback events are raised after Load.
				handler = GetHandler(p, out arg);
			}

			// Process the Init event
			p.OnInit(EventArgs.Empty);

			p.OnInitComplete(EventArgs.Empty);

			p.OnPreLoad(EventArgs.Empty);

			// and the event handler is attached...but only for the "actually" declared object 
			if (info.AutoEventWireup)
			{
                // Page_Load is bound only when AutoEventWireup is set and must be attached before
                // OnLoad, or the first Load would miss it.
                RecursivelyAttachEventHandlers(p);
			}
			
			// Process the Load event
			p.OnLoad(EventArgs.Empty);

			// If we've processed it before, raise the PostBack events
			if (p.IsPostBack)
			{
				p.RaisePostBackEvent(handler, arg);
            }
			// Process the PreRender event
			p.OnLoadComplete(EventArgs.Empty);

			p.OnPreRender(EventArgs.Empty);

			p.OnPreRenderComplete(EventArgs.Empty);

			// Don't even bother to render itself if we've execeuted a redirect
			if(!p.Response.IsRequestBeingRedirected)
			{
				// Process the Render event
				RenderControl(p);
			}
			p.Response.Flush();
		}

		/// <summary>
		/// Reads the submitted handler id and postback argument; the loop over controls selects
		/// nothing, so the result is always null.
		/// </summary>
		private IPostBackEventHandler GetHandler(MitaZaCF.Web.UI.Page page, out string arg)
		{
			string handlerID = page.Request.Form[StaticStrings.FORMVIEWSTATE];
			arg = page.Request.Form[StaticStrings.POSTBACKARGUMENT];

			foreach (Control c in page.Controls)
			{
				if (c is MitaZaCF.Web.UI.WebControls.Button)
				{
					if (string.IsNullOrEmpty(page.Request.Form[c.ID])) continue;
				}
			}

			return null;
		}

		private Type CreatePageType(string assemblyName, string className)
		{
			Type t = null;

			// Cache key joins assembly and class, e.g. "Site.dll" and "Site.Default" give
			// "Site.dll.Site.Default".
			string typeKey = string.Format("{0}.{1}", assemblyName, className);

			// see if it's cached
			if (_typeCache.ContainsKey(typeKey)) return _typeCache[typeKey];

			string codeFile = Path.Combine(HttpContext.Current.WorkerRequest.GetAppPathTranslated(), BinPaths.BinFolderName);
			codeFile = Path.Combine(codeFile, assemblyName);
			codeFile = Path.GetFullPath(codeFile);

			// Falls back to the folder of the executing assembly when the file is not in the bin
			// folder; missing in both places throws FileNotFoundException.
			if (!File.Exists(codeFile))
			{
				string test = Assembly.GetExecutingAssembly().GetName().CodeBase;
				Uri location = new Uri(test);
				string dir = Path.GetDirectoryName(location.LocalPath);
				string newfile = Path.Combine(dir, assemblyName);

				if (File.Exists(newfile))
				{
					codeFile = newfile;
				}
				else
				{
					throw new FileNotFoundException(string.Format("File {0} was not found", codeFile));
				}
			}

            CodeBehindAssembly cba = CodeBehindAssembly.LoadFrom(codeFile);

			if (cba == null)
			{
				throw new TypeLoadException(string.Format("File {0} was not found", codeFile));
			}

            Type[] types = cba.GetTypesFromBaseType(typeof(MitaZaCF.Web.UI.Page));

			if (types == null)
			{
				throw new HttpException(HttpErrorCode.ExAccessViolation, string.Format("{0} doesn't appear to be a valid .NET assembly", codeFile));
			}

			int typeCount = types.Length;
			for (int i = 0; i < typeCount; i++)
			{
				// Matches on the type's full name, so className must include its namespace.
				if (types[i].FullName.Equals(className))
				{
					t = types[i];
					break;
				}
			}

			// cache if we found it
			if (t != null)
			{
				// Checked again before adding, so a key already present does not make Add throw.
				if (!_typeCache.ContainsKey(typeKey)) _typeCache.Add(typeKey, t);
			}

			return t;
		}

		private MitaZaCF.Web.UI.Page CreatePageFromType(Type t)
		{
			return (MitaZaCF.Web.UI.Page)Activator.CreateInstance(t);
		}

		private void RecursivelyAttachEventHandlers(MitaZaCF.Web.UI.Page page)
		{
			BindingFlags eventHandlerBindingFlags;
			LoadEventBinding binding = new LoadEventBinding();
			binding.Target = page;
            eventHandlerBindingFlags = BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Public | BindingFlags.Instance;

			// Any visibility and either static or instance is accepted; without a Page_Load method
			// nothing is attached.
			binding.LoadMethod = binding.Target.GetType().GetMethod("Page_Load", eventHandlerBindingFlags);
            if (binding.LoadMethod == null)
            {
                return;
            }
            binding.Target.Load += new EventHandler(binding.InvokePageLoad);
		}

		private sealed partial class LoadEventBinding
		{
			public MitaZaCF.Web.UI.Page Target;
			public MethodInfo LoadMethod;
		}

		private void RenderControl(MitaZaCF.Web.UI.Page page)
		{
            page.RenderPage();
		}
	}
}
