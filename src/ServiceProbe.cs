/*
 * Static helpers that post string dictionaries through ApiClient with RequestOptions.fye, with
 * each key taken from StringTable. Two methods classify an executable. They gather its path,
 * version-info fields and package name, post them to one endpoint, and check the returned T
 * against a looked-up minimum and against the GQosGroupType members. The others fetch config, load
 * or upload a serialized profile, check for a newer version, and read connection state, which can
 * start an NTP connection. The methods keep no instance state, so the calls have no required
 * order. They read the shared AppPaths.CurrentVersion and clsHost.HostSignature.
 */
using Microsoft.Win32;
using System.Collections.Generic;
using System;
using System.Threading.Tasks;
using GTB.Hermes.Util;
using GTBStudio.Lib;
using GTB.Hermes.Qos;
using System.Windows;
using System.Runtime.CompilerServices;

namespace App.Controls
{
    public partial class ServiceProbe
    {
        public ServiceProbe()
        {
        }

        /// <summary>
        /// Posts the host signature, current version, product code and channel code. Any exception
        /// is caught here, so awaiting this never throws.
        /// </summary>
        private static async Task ReportLoginAsync(string productCode, string channelCode)
        {
            try
            {
                var dic = new Dictionary<string, string> { { StringTable.Get(52518), clsHost.HostSignature }, { StringTable.Get(57225), AppPaths.CurrentVersion }, { StringTable.Get(57240), productCode }, { StringTable.Get(57255), channelCode } };
                // The ApiResponse result is not kept. Only the fact that the request was sent
                // matters.
                await ApiClient.PostAsync<ApiResponse>(StringTable.Get(52328), dic, RequestOptions.fye);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Sends the executable's identity and the caller's group type, and returns the server's
        /// group type. It throws ErrorCode11000Exception for missing file info or an undefined
        /// result, and ErrorCode10992Exception for a result below the looked-up minimum.
        /// </summary>
        public static async Task<GQosGroupType> ReportGroupTypeAsync(GQosExe exe, GQosGroupType groupType)
        {
            var fileInfo = exe.GetFileInfo();
            if (fileInfo == null)
            {
                // Four of the posted values come from fileInfo, so the request cannot be built
                // without it.
                throw new ErrorCode11000Exception();
            }
            var package = exe.Package;
            // A missing package, or a package with no display name, falls back to
            // AccessRights.Empty. If that value is empty, the package key carries the file's
            // original filename.
            string packageName = package == null ? AccessRights.Empty : package.DisplayName?.Trim() ?? AccessRights.Empty;

            // A value is null wherever the matching fileInfo field is null.
            // Dictionary<string,string> stores null values without complaint.
            var dic = new Dictionary<string, string> { 
                    { StringTable.Get(52411), AppPaths.CurrentVersion }, 
                    { StringTable.Get(52414), clsHost.HostSignature }, 
                    { StringTable.Get(52417), exe.FilePath }, 
                    { StringTable.Get(52420), fileInfo.CompanyName?.Trim() }, 
                    { StringTable.Get(52423), fileInfo.FileDescription?.Trim() }, 
                    { StringTable.Get(52426), fileInfo.ProductName?.Trim() }, 
                    { StringTable.Get(52429), string.IsNullOrEmpty(packageName) ? fileInfo.OriginalFilename?.Trim() : packageName }, 
                    { StringTable.Get(10387), ((int)groupType).ToString() } 
            };
            var response = await ApiClient.PostAsync<QosGroupResponse>(StringTable.Get(969), dic, RequestOptions.fye);
            // The threshold test comes before the enum test. A value that is both too low and
            // undefined therefore raises ErrorCode10992Exception, not ErrorCode11000Exception.
            if (response.T < AutomationValueLookup.GetInt(27294))
            {
                throw new ErrorCode10992Exception();
            }
            if (!Enum.IsDefined(typeof(GQosGroupType), response.T))
            {
                throw new ErrorCode11000Exception();
            }
            return (GQosGroupType)response.T;
        }

        /// <summary>
        /// Posts with no form data. Unlike the profile methods, this lets any ApiClient exception
        /// reach the caller.
        /// </summary>
        public static async Task<ConfigResponse> FetchConfigAsync()
        {
            return await ApiClient.PostAsync<ConfigResponse>(StringTable.Get(52432), null, RequestOptions.fye);
        }

        public static async Task<ErrorInfo> LoadProfileAsync(AccountSource source)
        {
            // The whole source is serialized into one string and sent under a single key.
            string jsonStr = ObjectSerializer.Serialize(source);
            // A failed request or bad response is swallowed, and callers get EmptyProfile.Instance
            // instead of an exception.
            ErrorInfo result = EmptyProfile.Instance;
            try
            {
                // The endpoint comes from source.GetEndpoint(), so each source can pick its own
                // target. UploadProfileAsync always uses one fixed endpoint.
                result = await ApiClient.PostAsync<ErrorInfo>(source.GetEndpoint(), new Dictionary<string, string> { { StringTable.Get(52013), jsonStr } }, RequestOptions.fye);
            }
            catch (Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// Same pattern as LoadProfileAsync, with a fixed endpoint. On any failure it returns
        /// EmptyProfile.Instance.
        /// </summary>
        public static async Task<ErrorInfo> UploadProfileAsync(ProfileSource source)
        {
            string jsonStr = ObjectSerializer.Serialize(source);
            ErrorInfo result = EmptyProfile.Instance;
            try
            {
                result = await ApiClient.PostAsync<ErrorInfo>(StringTable.Get(52476), new Dictionary<string, string> { { StringTable.Get(52013), jsonStr } }, RequestOptions.fye);
            }
            catch (Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// This builds the same fields as ReportGroupTypeAsync but leaves out the group type and uses
        /// a different threshold.
        /// </summary>
        public static async Task<GQosGroupType> LookupGroupTypeAsync(GQosExe exe)
        {
            var fileInfo = exe.GetFileInfo();
            if (fileInfo == null)
            {
                throw new ErrorCode11000Exception();
            }
            var package = exe.Package;
            string packageName = package == null ? AccessRights.Empty : package.DisplayName?.Trim() ?? AccessRights.Empty;

            var dic = new Dictionary<string, string> {
                    { StringTable.Get(52411), AppPaths.CurrentVersion },
                    { StringTable.Get(52414), clsHost.HostSignature },
                    { StringTable.Get(52417), exe.FilePath },
                    { StringTable.Get(52420), fileInfo.CompanyName?.Trim() },
                    { StringTable.Get(52423), fileInfo.FileDescription?.Trim() },
                    { StringTable.Get(52426), fileInfo.ProductName?.Trim() },
                    { StringTable.Get(52429), string.IsNullOrEmpty(packageName) ? fileInfo.OriginalFilename?.Trim() : packageName }
            };
            var response = await ApiClient.PostAsync<QosGroupResponse>(StringTable.Get(969), dic, RequestOptions.fye);
            // The minimum comes from a different lookup key than in ReportGroupTypeAsync. The same
            // T can pass one method and fail the other.
            if (response.T < AutomationValueLookup.GetInt(27206))
            {
                throw new ErrorCode10992Exception();
            }
            if (!Enum.IsDefined(typeof(GQosGroupType), response.T))
            {
                throw new ErrorCode11000Exception();
            }
            return (GQosGroupType)response.T;
        }

        /// <summary>
        /// Returns the profile only when the server version is strictly newer than the running one.
        /// </summary>
        public static async Task<RouterProfile> CheckVersionAsync()
        {
            var dic = new Dictionary<string, string> { { StringTable.Get(52454), AppPaths.CurrentVersion } };
            var profile = await ApiClient.PostAsync<RouterProfile>(StringTable.Get(52461), dic, RequestOptions.fye);
            // The ver check must come first, because VersionNumber(profile.ver) below needs a
            // non-null string.
            if (profile == null || profile.ver == null)
            {
                throw new ErrorCode10992Exception();
            }
            // Both sides go through VersionNumber before comparing, so an equal or older server version
            // counts as "no update" and fails the same way as a missing one.
            if (VersionNumber(AppPaths.CurrentVersion) >= VersionNumber(profile.ver))
            {
                throw new ErrorCode10992Exception();
            }
            return profile;
        }

        /// <summary>
        /// Inside the try, any failure becomes ErrorCode10996Exception. That covers the GET itself,
        /// a null state whose pool is read, Resolve and the NTP connect.
        /// </summary>
        public static async Task<ConnectionState> SyncTimeAsync(bool syncTime)
        {
            try
            {
                var state = await ApiClient.GetAsync<ConnectionState>(StringTable.Get(52447));
                // If the pool is absent or PointerHelper.Resolve gives a zero handle, the stored
                // connection state is returned and no NTP connection is attempted.
                if (state.pool == null || PointerHelper.Resolve(state.pool) == IntPtr.Zero)
                {
                    return ConnectionStateStore.CurrentConnectionState;
                }
                if (syncTime)
                {
                    // This line only runs when syncTime is true, so Connect always receives true
                    // here.
                    new GNtpClient(state.pool).Connect(syncTime, AutomationValueLookup.GetInt(27242));
                }
                return state;
            }
            catch (Exception)
            {
                // The original exception is dropped, so callers see only this error code.
                throw new ErrorCode10996Exception();
            }
        }
    }
}
