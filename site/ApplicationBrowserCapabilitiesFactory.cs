/*
 * Extends the ASP.NET browser capability matching with an IE11 definition that hangs under the
 * Mozilla step. When the base factory reaches that step, MozillaProcessBrowsers runs Ie11Process.
 * Ie11Process tests the request header with regular expressions, fills the shared Capabilities
 * dictionary with IE values and then calls Ie110Process, which adds feature flags when the major
 * version is 11. PopulateBrowserElements and PopulateMatchedHeaders register the browser ids and
 * the header key that these steps use.
 */
namespace ASP
{
	using System;
	using System.Web;
	using System.Web.UI;
	using System.Web.Configuration;
	using System.Collections.Generic;
	using System.Collections.Specialized;
	
	
	public class ApplicationBrowserCapabilitiesFactory : System.Web.Configuration.BrowserCapabilitiesFactory {
		
		public override void ConfigureCustomCapabilities(System.Collections.Specialized.NameValueCollection headers, System.Web.HttpBrowserCapabilities browserCaps) {
		}
		
		/// <summary>
		/// Skips the IE11 definitions when the caller asks for application browsers to be ignored.
		/// The bool result of Ie11Process is discarded, so a non-match leaves the capabilities as
		/// the base step set them.
		/// </summary>
		protected override void MozillaProcessBrowsers(bool ignoreApplicationBrowsers, System.Collections.Specialized.NameValueCollection headers, System.Web.HttpBrowserCapabilities browserCaps) {
			if (ignoreApplicationBrowsers) {
				return;
			}
			this.Ie11Process(headers, browserCaps);
		}
		
		private bool Ie11Process(System.Collections.Specialized.NameValueCollection headers, System.Web.HttpBrowserCapabilities browserCaps) {
			System.Collections.IDictionary parameters_0 = browserCaps.Capabilities;
			System.String s_0 = browserCaps[@""];
			bool b_1;
			System.Web.Configuration.RegexWorker worker_1 = new System.Web.Configuration.RegexWorker(browserCaps);
			// The layout version must be 7 to 9 or a number of two or more digits, so Trident/6.0
			// fails. For "Trident/7.0; rv:11.0" the groups are layoutVersion 7, version 11.0,
			// major 11 and minor 0.
			b_1 = worker_1.ProcessRegex(s_0, @"Trident/(?'layoutVersion'[7-9]|0*[1-9]\d+)(\.\d+)?;(.*;)?\s*rv:(?'version'(?'major'\d+)(\.(?'minor'\d+)))");
			if (!(b_1)) {
				return false;
			}
			s_0 = browserCaps[@""];
			// Mobile variants are rejected here, before any capability is written.
			b_1 = worker_1.ProcessRegex(s_0, @"IEMobile");
			if (b_1) {
				return false;
			}
			worker_1.ProcessRegex(browserCaps[@""], @"Trident/(?'layoutVersion'\d+)");
			parameters_0[@"browser"] = @"IE";
			parameters_0[@"layoutEngine"] = @"Trident";
			// Each ${name} is expanded from groups captured by this worker's matches, so the type
			// for the example above becomes IE11.
			parameters_0[@"layoutEngineVersion"] = worker_1[@"${layoutVersion}"];
			parameters_0[@"extra"] = worker_1[@"${extra}"];
			parameters_0[@"isColor"] = @"true";
			parameters_0[@"letters"] = worker_1[@"${letters}"];
			parameters_0[@"majorversion"] = worker_1[@"${major}"];
			parameters_0[@"minorversion"] = worker_1[@"${minor}"];
			parameters_0[@"screenBitDepth"] = @"8";
			parameters_0[@"type"] = worker_1[@"IE${major}"];
			parameters_0[@"version"] = worker_1[@"${version}"];
			browserCaps.AddBrowser(@"IE11");
			// Runs only after IE11 has been added, because it reads the majorversion value stored
			// just above.
			this.Ie110Process(headers, browserCaps);
			return true;
		}
		
		private bool Ie110Process(System.Collections.Specialized.NameValueCollection headers, System.Web.HttpBrowserCapabilities browserCaps) {
			System.Collections.IDictionary parameters_0 = browserCaps.Capabilities;
			System.String s_0 = ((System.String)(parameters_0[@"majorversion"]));
			bool b_1;
			System.Web.Configuration.RegexWorker worker_2 = new System.Web.Configuration.RegexWorker(browserCaps);
			// The pattern is not anchored, so any majorversion string containing 11 passes.
			b_1 = worker_2.ProcessRegex(s_0, @"11");
			if (!(b_1)) {
				return false;
			}
			parameters_0[@"ecmascriptversion"] = @"3.0";
			parameters_0[@"jscriptversion"] = @"5.6";
			parameters_0[@"javascript"] = @"true";
			parameters_0[@"javascriptversion"] = @"1.5";
			// Yields 11.0 for the example, built from the values that Ie11Process wrote.
			parameters_0[@"msdomversion"] = worker_2[@"${majorversion}.${minorversion}"];
			parameters_0[@"w3cdomversion"] = @"1.0";
			parameters_0[@"ExchangeOmaSupported"] = @"true";
			parameters_0[@"activexcontrols"] = @"true";
			parameters_0[@"backgroundsounds"] = @"true";
			parameters_0[@"cookies"] = @"true";
			parameters_0[@"frames"] = @"true";
			parameters_0[@"javaapplets"] = @"true";
			parameters_0[@"supportsCallback"] = @"true";
			parameters_0[@"supportsFileUpload"] = @"true";
			parameters_0[@"supportsMultilineTextBoxDisplay"] = @"true";
			parameters_0[@"supportsMaintainScrollPositionOnPostback"] = @"true";
			parameters_0[@"supportsVCard"] = @"true";
			parameters_0[@"supportsXmlHttp"] = @"true";
			parameters_0[@"tables"] = @"true";
			parameters_0[@"supportsAccessKeyAttribute"] = @"true";
			parameters_0[@"tagwriter"] = @"System.Web.UI.HtmlTextWriter";
			parameters_0[@"vbscript"] = @"true";
			browserCaps.AddBrowser(@"IE110");
			return true;
		}
		
		protected override void PopulateMatchedHeaders(System.Collections.IDictionary dictionary) {
			base.PopulateMatchedHeaders(dictionary);
			dictionary[@""] = null;
		}
		
		protected override void PopulateBrowserElements(System.Collections.IDictionary dictionary) {
			base.PopulateBrowserElements(dictionary);
			// Pairs each id given to AddBrowser with the step it hangs under: IE11 under Mozilla,
			// and IE110 under Ie11.
			dictionary[@"IE11"] = new System.Web.UI.Triplet(@"Mozilla", @"", 2);
			dictionary[@"IE110"] = new System.Web.UI.Triplet(@"Ie11", @"", 3);
		}
	}
}
