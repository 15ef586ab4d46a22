/*
 * Looks up a product name for a barcode by filling the barcode into a configurable URL template,
 * sending an HTTP GET and reading the JSON body's name field through Gs1Info. A 404 response
 * counts as a known miss and yields an empty string, while any other failure is logged and
 * rethrown. The regional feature flag is read once, when the class is first initialized.
 */
using System;
using System.IO;
using System.Net;
using System.Runtime.Serialization;

using log4net;

using Brarovo.Common.Licensing;
using Brarovo.Common.Services;
using Brarovo.Data;
using Brarovo.Framework.Common;

namespace Brarovo.UI.NomenclatureManagement.Gs1Service
{
    [DataContract]
    public sealed class Gs1Info
    {
        [DataMember(Name = "name")]
        public string Name { get; set; }
    }

    internal static class Gs1Service
    {
        private static readonly ILog Log = LogFactory.Instance.GetLogger(typeof(Gs1Service));

        /// <summary>
        /// The app setting takes precedence over the built-in template, whose {0} placeholder
        /// receives the barcode unchanged.
        /// </summary>
        private static readonly string Gs1ServiceUrlFormat = System.Configuration.ConfigurationManager.AppSettings["Gs1ServiceUrlFormat"] ?? "http://catolog.ritm.uz/api/v1/products/{0}/";

        /// <summary>
        /// Read once during type initialization, so changes to the feature state after first use
        /// are not seen here.
        /// </summary>
        public static bool UzCashRegisterRequirements = RegionalFeatureIdExtensions.IsFeatureAllowed(RegionalFeatureId.UZ_CASH_REGISTER_REQUIREMENTS);

        public static string GetGs1Name(string barcode)
        {
            if (string.IsNullOrWhiteSpace(barcode))
            {
                throw new ArgumentOutOfRangeException(nameof(barcode), barcode, "Barcode cannot be null or empty or whitespace.");
            }

            var url = string.Format(Gs1ServiceUrlFormat, barcode);
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(url);
                try
                {
                    using (var response = (HttpWebResponse)request.GetResponse())
                    using (var sr = new StreamReader(response.GetResponseStream()))
                    {
                        var gs1Info = JsonHelper.FromJson<Gs1Info>(sr.ReadToEnd());
                        // A body that deserializes to null gives null, so callers can get null, an
                        // empty string after a 404, or a name.
                        return gs1Info?.Name;
                    }
                }
                catch (WebException e)
                {
                    // For transport failures such as timeouts, e.Response is null, so only a real
                    // 404 is recovered and all else reaches the error path.
                    if (e.Response is HttpWebResponse resp && resp.StatusCode == HttpStatusCode.NotFound)
                    {
                        Log.Debug($"WebException occured: {e.Message} Url: {e.Response.ResponseUri}");
                        // This response is not inside a using block, so it is disposed here to
                        // release the connection before returning.
                        resp.Dispose();
                        return string.Empty;
                    }
                    Log.Error($"WebException occured: {e.Message} Url: {e.Response?.ResponseUri}", e);
                    throw;
                }
                catch (Exception e)
                {
                    Log.Error($"{e.GetType()} occured: {e.Message} Url: {url}", e);
                    throw;
                }

            }
            catch (Exception e)
            {
                // Also catches failures from WebRequest.Create, such as a malformed URL built from
                // the template.
                Log.Error($"{e.GetType()} occured: {e.Message} Url: {url}", e);
                throw;
            }
        }
    }
}
