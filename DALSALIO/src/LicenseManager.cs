using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Security.Cryptography.Xml;
using System.Security.Cryptography;
using System.Reflection;
using Rhino;
using Rhino.Commands;
using Rhino.DocObjects;
using Rhino.DocObjects.Tables;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;
using Rhino.Display;
using Microsoft.Win32;
using System.Diagnostics;
using System.Net.Mail;
using System.Windows.Forms;
using System.ServiceModel;
using System.Net.NetworkInformation;
using System.ServiceModel.Channels;
using System.IO.Compression;
using System.Net;

/// <summary>
/// All members are static and share one set of fields, so every caller in the process sees the same
/// cached grant and the same paths.
/// </summary>
static class LicenseManager
{
    /// <summary>
    /// Denied is 0 and therefore the default value; Valid is only an alias of Granted (both 1),
    /// which is what lets the Status enum below be cast from this one.
    /// </summary>
    internal enum LicenseStatus
    {
        Denied = 0,
        Granted,
        Unknown,
        Missing,
        Tampered,
        Pending,
        Valid = Granted,
    }
    /// <summary>
    /// Resolved by the static constructor, trying common application data first and per-user
    /// application data as a fallback; ImportLicenseFile recreates it if it is missing.
    /// </summary>
    private static string licenseFolder;
    private static string licenseFile;
    private static string serverConfigFile;
    private static string publicKeyXml;
    /// <summary>
    /// Cache horizon for a grant: while DateTime.Now is before it, CheckLicense returns Granted
    /// without reading anything, and VerifyLicenseText does the same when LicenseActive is also
    /// set.
    /// </summary>
    private static DateTime validUntil;
    /// <summary>
    /// Throttles server requests to one per minute; CheckLicense compares it plus one minute
    /// against the current time.
    /// </summary>
    private static DateTime lastServerCheck;
    /// <summary>
    /// Set on every grant path in VerifyLicenseText and cleared by RevokeLicense.
    /// </summary>
    internal static bool LicenseActive;
    /// <summary>
    /// Overwritten by CaptureMachineId with the local address, and by VerifyLicenseText with each
    /// machine element read from the license before that value is compared with the local
    /// interfaces.
    /// </summary>
    internal static string MachineId;
    internal static string EntryElementName;
    internal static string MachineElementName;
    internal static string ProductTitle;
    internal static string NameAttribute;
    internal static string VersionAttribute;
    internal static string ServerIp;
    internal static string ServerHostName;
    /// <summary>
    /// Within this class it is only initialised to Denied; a value of Pending makes CheckLicense
    /// return it at once without any other work.
    /// </summary>
    internal static LicenseManager.LicenseStatus CurrentStatus;
    /// <summary>
    /// Raised by VerifyLicenseText when an expired product's day count has grown compared with the
    /// stored one; CheckLicense clears it before verifying and shows a message box afterwards when
    /// it is set.
    /// </summary>
    internal static bool PendingWarning;
    /// <summary>
    /// Runs once before the first member is used. The whole body sits in a try with an empty catch,
    /// so a failure part-way leaves the later path fields null and every file operation that uses
    /// them fails afterwards.
    /// </summary>
    static LicenseManager()
    {
        publicKeyXml = ResourceStrings.LookupString(30030);
        // One day in the past so the first check never comes from the cache.
        validUntil = DateTime.Now.AddDays(-1);
        // Two minutes in the past so the first server request is not held back by the one-minute
        // throttle.
        lastServerCheck = DateTime.Now.AddMinutes(-2);
        LicenseActive = false;
        MachineId = ResourceStrings.LookupString(29074);
        EntryElementName = ResourceStrings.LookupString(29363);
        MachineElementName = ResourceStrings.LookupString(29765);
        ProductTitle = ResourceStrings.LookupString(29769);
        NameAttribute = ResourceStrings.LookupString(29809);
        VersionAttribute = ResourceStrings.LookupString(29817);
        ServerIp = ResourceStrings.LookupString(29793);
        ServerHostName = ResourceStrings.LookupString(29802);
        CurrentStatus = LicenseManager.LicenseStatus.Denied;
        PendingWarning = false;
        try
        {
            // The machine-wide folder is preferred; only when creating it throws does the code
            // switch to the per-user folder and create that one instead.
            licenseFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), ResourceStrings.LookupString(29363));
            if (!Directory.Exists(licenseFolder))
            {
                try
                {
                    Directory.CreateDirectory(licenseFolder);
                }
                catch (Exception)
                {
                    licenseFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ResourceStrings.LookupString(29363));
                    if (!Directory.Exists(licenseFolder))
                    {
                        Directory.CreateDirectory(licenseFolder);
                    }
                }
            }
            licenseFile = Path.Combine(licenseFolder, ResourceStrings.LookupString(29702));
            // Only when no license file exists yet, a code-access permission set asking for write
            // access to the folder is compared with the app domain's grant; if writing is not
            // covered, both folder and file move to the per-user location. An existing license
            // file keeps the folder chosen above.
            if (!File.Exists(licenseFile))
            {
                System.Security.PermissionSet permissionSet = new System.Security.PermissionSet(System.Security.Permissions.PermissionState.None);
                System.Security.Permissions.FileIOPermission writePermission = new System.Security.Permissions.FileIOPermission(System.Security.Permissions.FileIOPermissionAccess.Write, licenseFolder);
                permissionSet.AddPermission(writePermission);
                if (!permissionSet.IsSubsetOf(AppDomain.CurrentDomain.PermissionSet))
                {
                    licenseFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ResourceStrings.LookupString(29363));
                    licenseFile = Path.Combine(licenseFolder, ResourceStrings.LookupString(29702));
                }
            }
            // The server configuration file always sits beside the license file in whichever
            // folder was finally chosen.
            serverConfigFile = Path.Combine(licenseFolder, ResourceStrings.LookupString(29755));
        }
        catch (System.Exception) { }
    }
    /// <summary>
    /// Starts an executable whose path is an environment variable's value followed by a resource
    /// string, passing the license folder as the only argument; nothing is caught, so a missing
    /// executable raises an exception in the caller.
    /// </summary>
    internal static void LaunchTool()
    {
        string toolFolder = System.Environment.GetEnvironmentVariable(ResourceStrings.LookupString(29741));
        Process process = new Process();
        process.StartInfo.FileName = toolFolder + ResourceStrings.LookupString(29906);
        process.StartInfo.Arguments = licenseFolder;
        process.Start();
    }
    /// <summary>
    /// PhysicalAddress.ToString yields the hex digits without separators, for example
    /// "001A2B3C4D5E". MachineId is reassigned on every interface until a non-empty value is found,
    /// so when none is found it holds the last interface's empty value, or keeps its previous value
    /// if there are no interfaces at all.
    /// </summary>
    internal static void CaptureMachineId()
    {
        try
        {
            NetworkInterface[] interfaces = NetworkInterface.GetAllNetworkInterfaces();
            foreach (NetworkInterface networkInterface in interfaces)
            {
                MachineId = networkInterface.GetPhysicalAddress().ToString();
                if (MachineId != null && MachineId != string.Empty)
                {
                    return;
                }
            }
            DALSALIO.ggBasic.printMessage(ResourceStrings.LookupString(29888));
        }
        catch (System.Exception ex)
        {
            DALSALIO.ggBasic.printMessage(ResourceStrings.LookupString(29318) + ex.StackTrace);
            DALSALIO.ggBasic.printMessage(ex.Message);
            DALSALIO.ggBasic.printMessage(ResourceStrings.LookupString(29888));
        }
    }
    /// <summary>
    /// Returns true as soon as any interface's non-empty address equals MachineId ignoring case;
    /// any exception is printed and the result is false.
    /// </summary>
    internal static bool MatchesMachineId()
    {
        try
        {
            NetworkInterface[] networks = NetworkInterface.GetAllNetworkInterfaces();
            foreach (NetworkInterface network in networks)
            {
                string physicalAddress = network.GetPhysicalAddress().ToString();
                if (physicalAddress != null && physicalAddress != string.Empty)
                {
                    if( string.Compare(MachineId,physicalAddress,true) == 0)
                    {
                        return true;
                    }
                }

            }
        }
        catch (System.Exception ex)
        {
            DALSALIO.ggBasic.printMessage(ResourceStrings.LookupString(29318) + ex.StackTrace);
            DALSALIO.ggBasic.printMessage(ex.Message);
        }
        return false;
    }
    /// <summary>
    /// Returns whether a file was there to delete; a missing file is not an error.
    /// </summary>
    internal static bool DeleteLicenseFile()
    {
        if( File.Exists(licenseFile) == true )
        {
            File.Delete(licenseFile);
            DALSALIO.ggBasic.printMessage(ResourceStrings.LookupString(29921));
            return true;
        }
        return false;
    }
    /// <summary>
    /// Passes zero minutes, which selects the interactive path of BuildLicenseReport that scans
    /// folders, saves the report, copies it to the clipboard and offers to mail it.
    /// </summary>
    internal static string CreateLicenseReport(string a, string b)
    {
        return BuildLicenseReport(a, b, 0, false);
    }
    /// <summary>
    /// Two modes chosen by minutes. With minutes above zero (the server request from CheckLicense)
    /// it only builds and returns the XML string, with no files, clipboard or dialogs. With zero it
    /// builds a fuller report, writes it to disk and prompts the user. skipExisting receives
    /// CheckLicense's allProducts flag.
    /// </summary>
    private static string BuildLicenseReport(string productName, string productVersion, int minutes, bool skipExisting)
    {
        // Refreshes MachineId so the address element holds the local interface address rather than
        // a value left by an earlier license read.
        CaptureMachineId();
        string reportFile = licenseFile;
        XmlDocument doc = new XmlDocument();
        XmlDeclaration declaration = doc.CreateXmlDeclaration(ResourceStrings.LookupString(6623), null, null);
        XmlNode declarationNode = doc.AppendChild(declaration);
        XmlElement root = doc.CreateElement(ProductTitle);
        doc.AppendChild(root);
        XmlElement machineElement = doc.CreateElement(ResourceStrings.LookupString(29847));
        // Fallback text that stays in place if reading Environment.MachineName throws.
        machineElement.InnerText = ResourceStrings.LookupString(23529);
        try
        {
            machineElement.InnerText = Environment.MachineName;
        }
        catch (System.Exception) { }
        root.AppendChild(machineElement);
        XmlElement domainElement = doc.CreateElement(ResourceStrings.LookupString(29826));
        domainElement.InnerText = Environment.UserDomainName;
        root.AppendChild(domainElement);
        XmlElement addressElement = doc.CreateElement(MachineElementName);
        addressElement.InnerText = MachineId;
        root.AppendChild(addressElement);
        DateTime now = DateTime.UtcNow;
        // The default expiry is 32 days from now; a positive minutes value replaces it, so minutes
        // 25 at 10:00 UTC gives an expiry of 10:25 UTC.
        DateTime expiry = now.AddDays(32);
        if (minutes > 0)
        {
            expiry = now.AddMinutes(minutes);
        }
        XmlElement dateElement = doc.CreateElement(LicenseService.Decrypt(ResourceStrings.LookupString(29835)));
        dateElement.InnerText = DALSALIO.ggBasic.ggDateToString(now, false);
        root.AppendChild(dateElement);
        XmlTextWriter writer;
        // Records every product name already written, so the Add calls below do not see a key
        // twice and most entries appear only once.
        Dictionary<string, string> added = new Dictionary<string, string>();
        string expiryText;
        // Server-request mode: each entry gets the same expiry text, built from a resource prefix
        // and the expiry formatted with the time flag set.
        if (minutes > 0)
        {
            expiryText = ResourceStrings.LookupString(29858) + DALSALIO.ggBasic.ggDateToString(expiry, true);
            // Carries forward entries from the current license file. Entries named like the base
            // product or like this product are skipped because they are added below. Each period
            // is split into fields, and one with at least three fields has fields 1 and 2 rejoined
            // as the date text; an entry is copied with its name and version and the new expiry
            // text only when that date lies in the future.
            if (File.Exists(licenseFile) == true && skipExisting == false)
            {
                XmlDocument existingDoc = new XmlDocument();
                StreamReader reader = new StreamReader(licenseFile, System.Text.Encoding.UTF8);
                string existingXml = reader.ReadToEnd();
                reader.Close();
                existingDoc.LoadXml(existingXml);
                XmlNodeList entries = existingDoc.GetElementsByTagName(EntryElementName);
                if (entries != null)
                {
                    for (int index = 0; index < entries.Count; index++)
                    {
                        XmlNode entry = entries[index];
                        string entryName = entry.Attributes[NameAttribute].Value;
                        if (added.ContainsKey(entryName) == false && string.Compare(entryName, ResourceStrings.LookupString(29863), true) != 0 && string.Compare(entryName, VersionInfo.ProductName, true) != 0)
                        {
                            string[] periods = entry.InnerText.Split(ResourceStrings.LookupString(6385).ToCharArray());
                            for (int last = periods.GetUpperBound(0), periodIndex = 0; periodIndex <= last; periodIndex++)
                            {
                                string[] parts = periods[periodIndex].Split(ResourceStrings.LookupString(7548).ToCharArray());
                                if (parts.GetUpperBound(0) > 1)
                                {
                                    string dateText = parts[1] + ResourceStrings.LookupString(7548) + parts[2];
                                    DateTime today = DateTime.Now;
                                    DateTime entryDate = DateTime.Now;
                                    if (DALSALIO.ggBasic.parseSSIDate(dateText, ref entryDate) && entryDate > today)
                                    {
                                        XmlElement newEntry = doc.CreateElement(EntryElementName);
                                        newEntry.SetAttribute(NameAttribute, entryName);
                                        newEntry.SetAttribute(VersionAttribute, entry.Attributes[VersionAttribute].Value);
                                        newEntry.InnerText = expiryText;
                                        root.AppendChild(newEntry);
                                        added.Add(entryName, entryName);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // With skipExisting false the plugin's own entry is added here; with it true, the
            // check further down still adds the own entry but does not record it in the
            // dictionary.
            if (skipExisting == false)
            {
                string ownName = VersionInfo.ProductName;
                string ownVersion = VersionInfo.Version;
                if (added.ContainsKey(ownName) == false)
                {
                    XmlElement productEntry = doc.CreateElement(EntryElementName);
                    productEntry.SetAttribute(NameAttribute, ownName);
                    productEntry.SetAttribute(VersionAttribute, ownVersion);
                    productEntry.InnerText = expiryText;
                    root.AppendChild(productEntry);
                    added.Add(ownName, ownName);
                }
            }
            // The base entry is added in every server-mode report unless a carried-forward entry
            // already used its name.
            string baseName = ResourceStrings.LookupString(29863);
            string baseVersion = ResourceStrings.LookupString(28868);
            if (added.ContainsKey(baseName) == false)
            {
                XmlElement baseEntry = doc.CreateElement(EntryElementName);
                baseEntry.SetAttribute(NameAttribute, baseName);
                baseEntry.SetAttribute(VersionAttribute, baseVersion);
                baseEntry.InnerText = expiryText;
                root.AppendChild(baseEntry);
                added.Add(baseName, baseName);
            }
            if (added.ContainsKey(VersionInfo.ProductName) == false)
            {
                XmlElement versionEntry = doc.CreateElement(EntryElementName);
                versionEntry.SetAttribute(NameAttribute, VersionInfo.ProductName);
                versionEntry.SetAttribute(VersionAttribute, VersionInfo.Version);
                versionEntry.InnerText = expiryText;
                root.AppendChild(versionEntry);
            }
            // The document is serialised indented into a string and returned; this mode stops here
            // and never touches the report file, the clipboard or mail.
            StringWriter stringWriter = new StringWriter();
            writer = new XmlTextWriter(stringWriter);
            writer.Formatting = Formatting.Indented;
            doc.WriteTo(writer);
            writer.Flush();
            writer.Close();
            return stringWriter.ToString();
        }

        // Interactive mode starts here and returns an empty string if serialisation below fails
        // before the report is assigned.
        string report = "";

        bool deleteAfterSend = false;
        // When a license file already exists the report is written to a sibling file with a suffix
        // instead, and any earlier file of that name is removed first.
        if (File.Exists(reportFile) == true)
        {
            deleteAfterSend = true;
            reportFile += ResourceStrings.LookupString(29871);
            if (File.Exists(reportFile) == true)
            {
                File.Delete(reportFile);
            }
        }
        deleteAfterSend = false;

        // The folder of the executing assembly is scanned for further library entries.
        string folder = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
        DirectoryInfo folderInfo = new DirectoryInfo(folder);
        string expiryDate = DALSALIO.ggBasic.ggDateToString(expiry, false);
        XmlElement requestedEntry;
        // The requested product is added first and recorded, so the folder scan below skips a
        // library with the same name.
        if (String.IsNullOrEmpty(productName) == false)
        {
            if (added.ContainsKey(productName) == false)
            {
                requestedEntry = doc.CreateElement(EntryElementName);
                requestedEntry.SetAttribute(NameAttribute, productName);
                requestedEntry.SetAttribute(VersionAttribute, productVersion);
                requestedEntry.InnerText = ResourceStrings.LookupString(29858) + expiryDate;
                root.AppendChild(requestedEntry);
                added.Add(productName, productName);
            }
        }

        if (folderInfo != null)
        {
            // Each matching file name loses its last four characters, so "Tool.dll" becomes
            // "Tool". Names ending with a resource suffix, the requested product and names already
            // recorded are skipped. The version comes from loading the assembly; if loading fails,
            // the default version string from resources is used.
            FileInfo[] libraries = folderInfo.GetFiles(ResourceStrings.LookupString(30547));
            foreach (FileInfo library in libraries)
            {
                String libraryName = library.Name.Substring(0, library.Name.Length - 4);
                if (!libraryName.EndsWith(ResourceStrings.LookupString(30553), true, System.Globalization.CultureInfo.CurrentCulture) && string.Compare(productName, libraryName, true) != 0 && added.ContainsKey(libraryName) == false)
                {
                    XmlElement libraryEntry = doc.CreateElement(EntryElementName);
                    libraryEntry.SetAttribute(NameAttribute, libraryName);
                    try
                    {
                        Assembly assembly = Assembly.LoadFrom(library.FullName);
                        libraryEntry.SetAttribute(VersionAttribute, assembly.GetName().Version.ToString());
                    }
                    catch (Exception)
                    {
                        libraryEntry.SetAttribute(VersionAttribute, ResourceStrings.LookupString(28868));
                    }
                    libraryEntry.InnerText = ResourceStrings.LookupString(29858) + expiryDate;
                    root.AppendChild(libraryEntry);
                    added.Add(libraryName, libraryName);
                }
            }
        }
        // A single fixed entry is added when a given Program Files subfolder exists; it is not
        // recorded in the dictionary.
        folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), ResourceStrings.LookupString(30554));
        if (Directory.Exists(folder) == true)
        {
            XmlElement extraEntry = doc.CreateElement(EntryElementName);
            extraEntry.SetAttribute(NameAttribute, ResourceStrings.LookupString(30575));
            extraEntry.SetAttribute(VersionAttribute, ResourceStrings.LookupString(28868));
            extraEntry.InnerText = ResourceStrings.LookupString(29858) + expiryDate;
            root.AppendChild(extraEntry);
        }
        // Plugin entries come from a Program Files subfolder or, if that is absent, a fixed path
        // from resources. Files that match the pattern and start with the prefix are added without
        // consulting the dictionary, so a name already present can appear again.
        folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), ResourceStrings.LookupString(30488));
        if (Directory.Exists(folder) == false)
        {
            folder = ResourceStrings.LookupString(30477);
        }
        if (Directory.Exists(folder) == true)
        {
            folderInfo = new DirectoryInfo(folder);
            FileInfo[] plugins = folderInfo.GetFiles(ResourceStrings.LookupString(30673));
            foreach (FileInfo plugin in plugins)
            {
                if (plugin.Name.StartsWith(ResourceStrings.LookupString(30679), true, System.Globalization.CultureInfo.CurrentCulture))
                {
                    XmlElement pluginEntry = doc.CreateElement(EntryElementName);
                    pluginEntry.SetAttribute(NameAttribute, plugin.Name.Substring(0, plugin.Name.Length - 4));
                    try
                    {
                        Assembly pluginAssembly = Assembly.LoadFrom(plugin.FullName);
                        pluginEntry.SetAttribute(VersionAttribute, pluginAssembly.GetName().Version.ToString());
                    }
                    catch (Exception)
                    {
                        pluginEntry.SetAttribute(VersionAttribute, ResourceStrings.LookupString(28868));
                    }
                    pluginEntry.InnerText = ResourceStrings.LookupString(29858) + expiryDate;
                    root.AppendChild(pluginEntry);
                }
            }
        }
        // Starts from a resource default and is replaced by the serialised XML; the same document
        // is then copied to the clipboard and written to the report file, and any failure in these
        // steps is only printed.
        string reportText = ResourceStrings.LookupString(30680);
        try
        {
            StringWriter textWriter = new StringWriter();
            writer = new XmlTextWriter(textWriter);
            writer.Formatting = Formatting.Indented;
            doc.WriteTo(writer);
            report = reportText = textWriter.ToString();
            Clipboard.SetText(reportText);
            writer = new XmlTextWriter(reportFile, System.Text.Encoding.UTF8);
            writer.Formatting = Formatting.Indented;
            doc.WriteTo(writer);
            writer.Flush();
            writer.Close();
        }
        catch (Exception ex)
        {
            DALSALIO.ggBasic.printMessage(ResourceStrings.LookupString(29318) + ex.StackTrace);
            DALSALIO.ggBasic.printMessage(ex.Message);
        }
        // Mail is offered only when the user does not cancel; the report file is attached and the
        // license folder path goes into the body.
        string prompt = ResourceStrings.LookupString(30697);
        DialogResult answer = MessageBox.Show(prompt, ResourceStrings.LookupString(29769), MessageBoxButtons.OKCancel);
        if (answer != DialogResult.Cancel)
        {
            MailMessage mail = new MailMessage();
            mail.To.Add(new MailAddress(ResourceStrings.LookupString(30364)));
            mail.Subject = ResourceStrings.LookupString(30387) + Environment.MachineName;
            mail.Body = ResourceStrings.LookupString(30378) + licenseFolder;
            mail.Attachments.Add(new Attachment(reportFile));
            try
            {
                // A parameterless SmtpClient takes its host and credentials from the application
                // configuration; any send failure is caught and the report text is handed to
                // OpenReportExternally instead.
                SmtpClient smtp = new SmtpClient();
                if (smtp != null)
                {
                    smtp.Send(mail);
                    if (deleteAfterSend == true)
                    {
                        File.Delete(reportFile);
                    }

                }
            }
            catch (Exception)
            {
                OpenReportExternally(report);
            }
        }
        return report;
    }
    /// <summary>
    /// Builds a target from two resource strings followed by the full report text and starts it
    /// through Process, which passes it to whatever handler the system has registered for it.
    /// </summary>
    internal static void OpenReportExternally(string report)
    {
        Process process = new Process();
        string target = ResourceStrings.LookupString(26909);
        target = target + ResourceStrings.LookupString(27093) + report;
        process.StartInfo.FileName = target;
        process.Start();
    }

    /// <summary>
    /// Returns true unconditionally.
    /// </summary>
    internal static bool IsTrialAllowed()
    {
        return true;
    }
    /// <summary>
    /// Full check with the server allowed and all products considered. The loop always runs exactly
    /// once: the message is printed only when the status is not Granted and the message is not
    /// empty.
    /// </summary>
    internal static LicenseManager.LicenseStatus ValidateLicense()
    {
        String message = "";
        LicenseManager.LicenseStatus status;
        while (true)
        {
            status = CheckLicense(true, true, ref message);
            if (status == LicenseManager.LicenseStatus.Granted || string.IsNullOrEmpty(message) == true)
            {
                break;
            }
            DALSALIO.ggBasic.printMessage(message);
            break;
        }
        return status;
    }
    /// <summary>
    /// Same as ValidateLicense except allProducts is false, which narrows the shared-entry match in
    /// VerifyLicenseText and makes the server report include the carried-over entries; the server
    /// is still allowed.
    /// </summary>
    internal static LicenseManager.LicenseStatus ValidateLicenseLocally()
    {
        String message = "";
        LicenseManager.LicenseStatus status;
        while (true)
        {
            status = CheckLicense(true, false, ref message);
            if (status == LicenseManager.LicenseStatus.Granted || string.IsNullOrEmpty(message) == true)
            {
                break;
            }
            DALSALIO.ggBasic.printMessage(message);
            break;
        }
        return status;
    }
    /// <summary>
    /// Same arguments as ValidateLicense, but the message goes back to the caller instead of being
    /// printed.
    /// </summary>
    internal static LicenseManager.LicenseStatus ValidateLicenseWithMessage(ref string message)
    {
        return CheckLicense(true, true, ref message);
    }
    /// <summary>
    /// Same arguments as ValidateLicenseLocally, including server access, with the message returned
    /// to the caller.
    /// </summary>
    internal static LicenseManager.LicenseStatus ValidateLicenseOffline(ref string message)
    {
        return CheckLicense(true, false, ref message);
    }
    /// <summary>
    /// Its only member equals Granted (1); after the cast in verify, any other status becomes an
    /// unnamed value, so callers can only test for Valid.
    /// </summary>
    internal enum Status
    {
        Valid = LicenseStatus.Granted,
    }
    internal static LicenseManager.Status verify(ref string message)
    {
        return (LicenseManager.Status)ValidateLicenseWithMessage(ref message);
    }
    /// <summary>
    /// Order matters: Pending, then the validUntil cache, then the local license, then at most one
    /// server request per minute. The server branch returns directly, so its outcome skips the
    /// warning box and the revoke step at the end.
    /// </summary>
    private static LicenseManager.LicenseStatus CheckLicense(bool allowServer, bool allProducts, ref string message)
    {
        if (CurrentStatus == LicenseManager.LicenseStatus.Pending)
        {
            return CurrentStatus;
        }
        bool cached = validUntil > DateTime.Now;
        if (cached)
        {
            return LicenseManager.LicenseStatus.Granted;
        }
        PendingWarning = false;
        // An empty text tells VerifyLicenseText to read the license file from disk.
        LicenseManager.LicenseStatus status = VerifyLicenseText("", allProducts, ref message);
        if (status == LicenseManager.LicenseStatus.Granted)
        {
            return status;
        }
        try
        {
            if (File.Exists(serverConfigFile) == true)
            {
                // The server is contacted only when a configuration file exists, the caller allows
                // it and more than a minute has passed; otherwise control falls through to the
                // warning and revoke steps with the local result.
                if (allowServer == true && lastServerCheck.AddMinutes(1) < DateTime.Now)
                {
                    lastServerCheck = DateTime.Now;
                    StreamReader reader = new StreamReader(serverConfigFile, Encoding.UTF8);
                    string licenseTxt = reader.ReadToEnd();
                    reader.Close();
                    XmlDocument configXml = new XmlDocument();
                    configXml.LoadXml(licenseTxt);
                    // The endpoint comes from the first matching config element or a resource
                    // default; the client name defaults to the endpoint when its own element is
                    // absent.
                    XmlNodeList configNodes = configXml.GetElementsByTagName(ResourceStrings.LookupString(27028));
                    string endPoint = ResourceStrings.LookupString(27035);
                    if (configNodes.Count > 0)
                    {
                        endPoint = configNodes[0].InnerText;
                    }
                    string client = endPoint;
                    configNodes = configXml.GetElementsByTagName(ResourceStrings.LookupString(27015));
                    if (configNodes.Count > 0)
                    {
                        client = configNodes[0].InnerText;
                    }
                    // This ServicePointManager setting is process-wide, so it also applies to
                    // every later HTTP request made in the process.
                    System.Net.ServicePointManager.Expect100Continue = false;
                    configNodes = configXml.GetElementsByTagName(ResourceStrings.LookupString(27018));
                    string bindtype = configNodes.Count > 0 ? configNodes[0].InnerText : "";
                    // For one configured binding type, the fixed server IP is reverse-resolved and
                    // its host name compared case-sensitively with the expected name; an exact
                    // match grants for a month without calling the service, and DNS errors are
                    // ignored.
                    if (string.Compare(bindtype, ResourceStrings.LookupString(27057), true) == 0)
                    {
                        try
                        {
                            IPAddress hostIp = IPAddress.Parse(ServerIp);
                            IPHostEntry iphost = Dns.GetHostEntry(hostIp);
                            if (string.Compare(iphost.HostName, ServerHostName, false) == 0)
                            {
                                validUntil = DateTime.Now.AddMonths(1);
                                return LicenseStatus.Granted;
                            }
                        }
                        catch (Exception) { }
                    }
                    try
                    {
                        // The service address is a fixed resource string; the endpoint read from
                        // the config is only passed as the first argument of LicenseRequest.
                        System.ServiceModel.EndpointAddress remoteAddress = new EndpointAddress(ResourceStrings.LookupString(27065));
                        BasicHttpBinding hhtpBinding = new BasicHttpBinding { UseDefaultWebProxy = true };
                        DALSALIO.MellaVex.ServiceRalbeTiaClient revit_Checker = new DALSALIO.MellaVex.ServiceRalbeTiaClient(hhtpBinding, remoteAddress);
                        if (revit_Checker != null)
                        {
                            DALSALIO.ggBasic.printMessage(ResourceStrings.LookupString(26715) + client + ResourceStrings.LookupString(26697));
                            // Defaults to 25 and can be overridden by a config element; int.Parse
                            // throws on non-numeric text, which the empty catch below swallows, so
                            // the method returns the local status.
                            int daysLicState = 25;
                            configNodes = configXml.GetElementsByTagName(ResourceStrings.LookupString(26641));
                            if (configNodes.Count > 0)
                            {
                                daysLicState = int.Parse(configNodes[0].InnerText);
                            }
                            // The value is passed as the minutes argument, so the requested expiry
                            // is that many minutes from now.
                            string systemInfo = BuildLicenseReport("", "", daysLicState, allProducts);
                            try
                            {
                                string licTxt = revit_Checker.LicenseRequest(endPoint, systemInfo, VersionInfo.ProductName, Environment.UserName);
                                revit_Checker.Close();
                                // A reply counts as a license only when it starts with a resource
                                // prefix. It replaces the license file, with write errors ignored,
                                // and is verified from the reply text itself, so a failed write
                                // does not change this result.
                                if (licTxt.StartsWith(ResourceStrings.LookupString(26648)) == true)
                                {
                                    try
                                    {
                                        File.Delete(licenseFile);
                                        StreamWriter swLic = new StreamWriter(licenseFile, false, Encoding.UTF8);
                                        swLic.Write(licTxt);
                                        swLic.Flush();
                                        swLic.Close();
                                    }catch(Exception)
                                    {
                                    }
                                    status = VerifyLicenseText(licTxt, allProducts, ref message);
                                    if (status == LicenseManager.LicenseStatus.Granted)
                                    {
                                        DALSALIO.ggBasic.printMessage(ResourceStrings.LookupString(26650) + daysLicState + ResourceStrings.LookupString(26684));
                                    }
                                    else if (string.IsNullOrEmpty(message) == true)
                                    {
                                        message = ResourceStrings.LookupString(26662);
                                    }

                                }
                                else
                                {
                                    // Any other reply is only printed and the earlier local status
                                    // is returned.
                                    DALSALIO.ggBasic.printMessage(licTxt + ResourceStrings.LookupString(24285));
                                }
                            }
                            catch (Exception)
                            {
                                revit_Checker.Close();
                            }
                        }
                        else
                            DALSALIO.ggBasic.printMessage(ResourceStrings.LookupString(26850));
                    }
                    catch (Exception) { }
                    return status;
                }
            }
            // The current message is shown as the box text, with a resource string as its title.
            if (PendingWarning == true)
            {
                string warnMssg = ResourceStrings.LookupString(26753);
                DialogResult result = MessageBox.Show(message, warnMssg, MessageBoxButtons.OK);
            }
            // Only Denied revokes; Missing, Unknown and Tampered leave the folder time and
            // LicenseActive alone.
            if (status == LicenseManager.LicenseStatus.Denied)
            {
                RevokeLicense();
            }
        }
        catch (Exception ex)
        {
            // Exceptions not handled by the inner blocks replace the message with the exception
            // details, and the status from the local check is returned.
            message = ex.ToString() + ResourceStrings.LookupString(6385) + ex.Message + ResourceStrings.LookupString(7417);
        }
        return status;
    }
    /// <summary>
    /// Verifies either the given text or, when it is empty, the license file. Any exception not
    /// handled inside ends in Missing. The text must carry a valid signature, list a machine
    /// element whose value matches a local interface, and hold an entry for this product whose
    /// first period has not run out.
    /// </summary>
    private static LicenseManager.LicenseStatus VerifyLicenseText(string licenseText, bool allProducts, ref string message)
    {
        try
        {
            DateTime now = DateTime.UtcNow;
            string missingMessage = ResourceStrings.LookupString(26766) + PluginInfo.FullName + ResourceStrings.LookupString(7417);
            // A grant already cached by an earlier call returns at once.
            if (LicenseActive && now < validUntil)
            {
                return LicenseManager.LicenseStatus.Granted;
            }
            if ( string.IsNullOrEmpty(licenseText) && File.Exists(licenseFile) == true)
            {
                // Applies only when reading from disk: a folder created later than now makes the
                // local file count as Denied. ResetLicenseTrial sets the creation time 99 days
                // ahead, which keeps this branch denying until that time passes; text passed in
                // from the server skips this check.
                if( Directory.GetCreationTime(licenseFolder).ToUniversalTime() > now )
                {
                    message += LicenseService.Decrypt(ResourceStrings.LookupString(27411));
                    return  LicenseManager.LicenseStatus.Denied;
                }
                StreamReader reader = new StreamReader(licenseFile, Encoding.UTF8);
                licenseText = reader.ReadToEnd();
                reader.Close();
            }
            if (string.IsNullOrEmpty(licenseText) == true)
            {
                message = missingMessage;
                return LicenseManager.LicenseStatus.Missing;
            }
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(licenseText);
            // The RSA public key is loaded from the key held in publicKeyXml, and SignedXml works
            // over the whole document.
            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
            rsa.FromXmlString(publicKeyXml);
            SignedXml signedXml = new SignedXml(doc);
            XmlNode signatureNode;
            try
            {
                // The first signature element matched by name and namespace is loaded; a missing
                // or malformed one makes LoadXml throw, which is reported as Tampered.
                signatureNode = doc.GetElementsByTagName(ResourceStrings.LookupString(27602), ResourceStrings.LookupString(27612))[0];
                signedXml.LoadXml((XmlElement)signatureNode);
            }
            catch
            {
                message = ResourceStrings.LookupString(27617);
                message = message + ResourceStrings.LookupString(27228) + PluginInfo.FullName;
                return LicenseManager.LicenseStatus.Tampered;
            }
            // A signature that does not verify skips everything below and ends in Unknown with a
            // message appended.
            if (signedXml.CheckSignature(rsa))
            {
                DateTime expiry = DateTime.Now;
                XmlNodeList nodes = doc.GetElementsByTagName(MachineElementName);
                // Machine identifiers in this set are refused unless the license text contains
                // anywhere the same resource string that names the build-date attribute checked
                // below.
                HashSet<string> blockedIds = new HashSet<string>();
                blockedIds.Add(ResourceStrings.LookupString(27258));
                blockedIds.Add(ResourceStrings.LookupString(27241));
                blockedIds.Add(ResourceStrings.LookupString(27156));
                blockedIds.Add(ResourceStrings.LookupString(27139));
                blockedIds.Add(ResourceStrings.LookupString(27150));
                blockedIds.Add(ResourceStrings.LookupString(27197));
                blockedIds.Add(ResourceStrings.LookupString(27176));
                blockedIds.Add(ResourceStrings.LookupString(27351));
                blockedIds.Add(ResourceStrings.LookupString(27330));
                blockedIds.Add(ResourceStrings.LookupString(27377));
                blockedIds.Add(ResourceStrings.LookupString(27388));
                blockedIds.Add(ResourceStrings.LookupString(27371));
                blockedIds.Add(ResourceStrings.LookupString(27371));
                blockedIds.Add(ResourceStrings.LookupString(27286));
                blockedIds.Add(ResourceStrings.LookupString(27269));
                blockedIds.Add(ResourceStrings.LookupString(27312));
                blockedIds.Add(ResourceStrings.LookupString(27327));
                if (nodes != null )
                {
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        // MachineId takes the license's value so that MatchesMachineId compares it
                        // with the local interfaces.
                        MachineId = nodes[i].InnerText;
                        if( licenseText.Contains(ResourceStrings.LookupString(27306)) == false && blockedIds.Contains(MachineId) == true )
                        {
                            message = ResourceStrings.LookupString(27988);
                            return LicenseManager.LicenseStatus.Denied;
                        }
                        XmlNode node = nodes[i];
                        // The first machine element that matches a local interface decides the
                        // result: the entry list replaces nodes and every path below returns, so
                        // later machine elements are never examined.
                        if (MatchesMachineId()) //check MACaddress
                        {
                            nodes = doc.GetElementsByTagName(EntryElementName);
                            if (nodes != null)
                            {
                                for (int j = 0; j < nodes.Count; j++)
                                {
                                    node = nodes[j];
                                    // The day count stored by the previous verification, used to
                                    // decide whether to warn.
                                    int daysLeftBefore = VersionInfo.Options.daysLicenseLeft;
                                    string entryName = node.Attributes[NameAttribute].Value;
                                    entryName = entryName.Replace(ResourceStrings.LookupString(30679), ResourceStrings.LookupString(30679));
                                    // A shared entry counts only when its name equals a resource
                                    // string and either all products are requested or the base
                                    // product name equals this product's name.
                                    bool sharedEntry = (string.Compare(entryName, ResourceStrings.LookupString(27955), true) == 0) && (allProducts == true || string.Compare(ResourceStrings.LookupString(29863), VersionInfo.ProductName, true) == 0);
                                    if (sharedEntry == true || string.Compare(node.Attributes[NameAttribute].Value, VersionInfo.ProductName, true) == 0 || string.Compare(entryName, VersionInfo.ProductName, true) == 0)
                                    {
                                        // A build-date attribute limits the license to builds made
                                        // on or before that date. The limit starts five days ahead
                                        // and is passed by reference to parseSSIDate; a limit
                                        // earlier than the build timestamp denies.
                                        XmlAttribute builtAttribute = node.Attributes[ResourceStrings.LookupString(27306)];
                                        if (builtAttribute != null)
                                        {
                                            DateTime builtLimit = DateTime.Now.AddDays(5);
                                            DALSALIO.ggBasic.parseSSIDate(builtAttribute.Value, ref builtLimit);
                                            if (builtLimit < DALSALIO.Timestamp.BuildAt)
                                            {
                                                message = ResourceStrings.LookupString(27988);
                                                return  LicenseManager.LicenseStatus.Denied;
                                            }
                                        }
                                        string periodsText = node.InnerText;
                                        // Entry text equal to a resource string is granted
                                        // outright and cached for one month.
                                        if (string.Compare(periodsText, ResourceStrings.LookupString(27941), true) == 0)
                                        {
                                            LicenseActive = true;
                                            validUntil = now.AddMonths(1);
                                            return LicenseManager.LicenseStatus.Granted;
                                        }
                                        // Periods are split on one separator and each period's
                                        // fields on another, with field 1 as the date. Every
                                        // branch in the loop returns, so only the first period is
                                        // ever evaluated.
                                        string[] periods = periodsText.Split(ResourceStrings.LookupString(6385).ToCharArray());
                                        int last = periods.GetUpperBound(0);
                                        for (int k = 0; k <= last; k++)
                                        {
                                            string[] parts = periods[k].Split(ResourceStrings.LookupString(7548).ToCharArray());
                                            string dateText = parts[1];
                                            DALSALIO.ggBasic.parseSSIDate(dateText, ref expiry);
                                            TimeSpan remaining = expiry - now;
                                            // TimeSpan.Days truncates toward zero. An expiry 3
                                            // days 5 hours ahead gives 3 + 1 = 4. One 10 hours
                                            // past gives 0 + 1 = 1, and one 30 hours past gives -1
                                            // + 1 = 0, both still accepted. One 50 hours past
                                            // gives -2 + 1 = -1 and is denied.
                                            int daysLeft = remaining.Days + 1;
                                            if (daysLeft >= 0)
                                            {
                                                // A third field is a time in HHmm form, so "1430"
                                                // sets the expiry to 14:30 on the parsed day. Past
                                                // that moment the license is revoked and denied;
                                                // before it, the grant is cached until one minute
                                                // after the expiry.
                                                if (parts.GetUpperBound(0) > 1)
                                                {
                                                    string timeText = parts[2];
                                                    expiry = new DateTime(expiry.Year, expiry.Month, expiry.Day, int.Parse(timeText.Substring(0, 2)), int.Parse(timeText.Substring(2, 2)), 0);
                                                    if (now > expiry)
                                                    {
                                                        RevokeLicense();
                                                        return LicenseManager.LicenseStatus.Denied;
                                                    }
                                                    LicenseActive = true;
                                                    validUntil = expiry.AddMinutes(1);
                                                    return LicenseManager.LicenseStatus.Granted;
                                                }
                                                else
                                                {
                                                    // A warning appears when fewer than 8 days remain
                                                    // and the count has not grown: an unchanged count is
                                                    // only printed, while a smaller one shows a box. For
                                                    // example, stored 5 and now 4 shows a box; stored 4
                                                    // and now 4 prints.
                                                    if (daysLeft < 8 && daysLeftBefore >= daysLeft)
                                                    {
                                                        string warning = VersionInfo.ProductName + ResourceStrings.LookupString(27951) + daysLeft;
                                                        if (daysLeft == daysLeftBefore)
                                                        {
                                                            DALSALIO.ggBasic.printMessage(warning);

                                                        }
                                                        else
                                                        {
                                                            MessageBox.Show(warning, ResourceStrings.LookupString(26753), MessageBoxButtons.OK);
                                                        }
                                                    }
                                                    // The new count is stored for the next comparison,
                                                    // and the grant is cached for 25 minutes.
                                                    VersionInfo.Options.daysLicenseLeft = daysLeft;
                                                    LicenseActive = true;
                                                    validUntil = DateTime.Now.AddMinutes(25);
                                                    return LicenseManager.LicenseStatus.Granted;
                                                }
                                            }
                                            // An expired period appends a message. When the stored
                                            // count is lower than the new one, PendingWarning
                                            // makes CheckLicense show that message in a box.
                                            message += VersionInfo.ProductName + ResourceStrings.LookupString(28035);
                                            if (daysLeftBefore < daysLeft)
                                            {
                                                PendingWarning = true;
                                            }
                                            VersionInfo.Options.daysLicenseLeft = daysLeft;
                                            return LicenseManager.LicenseStatus.Denied;
                                        }
                                    }
                                }
                                // A matching machine whose entries name neither this product nor
                                // an accepted shared entry yields Unknown.
                                return LicenseManager.LicenseStatus.Unknown;
                            }
                        }
                    }
                    // No machine element matched any local network interface.
                    DALSALIO.ggBasic.printMessage(ResourceStrings.LookupString(27720) + PluginInfo.FullName + ResourceStrings.LookupString(27897));
                    return LicenseManager.LicenseStatus.Unknown;
                }
            }
            message += ResourceStrings.LookupString(27804);
            return LicenseManager.LicenseStatus.Unknown;
        }
        catch (System.Exception) { }
        return LicenseManager.LicenseStatus.Missing;
    }
    /// <summary>
    /// Deletes the license file and moves the folder creation time 99 days ahead, so
    /// VerifyLicenseText denies reading a local file until then; the current MachineId is printed.
    /// </summary>
    internal static bool ResetLicenseTrial()
    {
        if( File.Exists(licenseFile) == true )
        {
            File.Delete(licenseFile);
        }
        Directory.SetCreationTime(licenseFolder, DateTime.Now.AddDays(99));
        DALSALIO.ggBasic.printMessage(ResourceStrings.LookupString(28503)+ MachineId );
        return true;
    }

    /// <summary>
    /// Sets the folder creation time to now only when it is earlier than validUntil, ignoring
    /// errors, and always clears LicenseActive.
    /// </summary>
    internal static bool RevokeLicense()
    {
        if (Directory.GetCreationTime(licenseFolder) < validUntil)
        {
            try
            {
                Directory.SetCreationTime(licenseFolder, DateTime.Now);
            }
            catch (System.Exception) { }
        }
        LicenseActive = false;
        return true;
    }

    /// <summary>
    /// Imports a user-chosen file: the current license is backed up, the chosen text is cleaned
    /// into XML and saved either as the server configuration or as the license, and a verification
    /// runs. It returns true only when that verification grants.
    /// </summary>
    internal static bool ImportLicenseFile()
    {
        var dialog = new System.Windows.Forms.OpenFileDialog();
        dialog.CheckFileExists = true;
        dialog.Filter = ResourceStrings.LookupString(28490);
        if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
        {
            return false;
        }
        var folderError = ResourceStrings.LookupString(28434) + licenseFolder + ResourceStrings.LookupString(28635);
        // When the user picks the license file itself, it is moved aside and read from there, so
        // the backup step below cannot move the source file away.
        if (string.Compare(dialog.FileName, licenseFile, true) == 0)
        {
            // File.Move throws when the destination exists, so any older copy is deleted first;
            // the same applies to the backup below.
            if (System.IO.File.Exists(licenseFile + ResourceStrings.LookupString(29871)))
            {
                System.IO.File.Delete(licenseFile + ResourceStrings.LookupString(29871));
            }
            System.IO.File.Move(dialog.FileName, licenseFile + ResourceStrings.LookupString(29871));
            dialog.FileName = licenseFile + ResourceStrings.LookupString(29871);
        }
        if (!System.IO.Directory.Exists(licenseFolder))
        {
            System.IO.Directory.CreateDirectory(licenseFolder);
            if (!System.IO.Directory.Exists(licenseFolder))
            {
                System.Windows.Forms.MessageBox.Show(folderError, ResourceStrings.LookupString(28665), System.Windows.Forms.MessageBoxButtons.OK);
                return false;
            }
        }
        // The current license is moved to a backup name; if a file remains at the license path
        // afterwards, the import stops with false.
        if (System.IO.File.Exists(licenseFile))
        {
            if (System.IO.File.Exists(licenseFile + ResourceStrings.LookupString(28671)))
            {
                System.IO.File.Delete(licenseFile + ResourceStrings.LookupString(28671));
            }
            System.IO.File.Move(licenseFile, licenseFile + ResourceStrings.LookupString(28671));
            if (System.IO.File.Exists(licenseFile))
            {
                return false;
            }
        }
        System.IO.StreamReader reader = new System.IO.StreamReader(dialog.FileName, System.Text.Encoding.UTF8);
        var content = reader.ReadToEnd();
        reader.Close();
        // Lines are split on the characters of a resource string. The first two lines are always
        // skipped, then leading lines that are empty or start with a resource prefix. The
        // remaining non-empty lines are appended to a resource prefix, each followed by the
        // separator.
        var lines = content.Split(ResourceStrings.LookupString(24285).ToCharArray());
        var licenseXml = ResourceStrings.LookupString(28643);
        int index = 2;
        int count = lines.GetUpperBound(0) + 1;
        while (index < count)
        {
            if (lines[index].Trim().StartsWith(ResourceStrings.LookupString(28546)) || lines[index] == "")
            {
                index += 1;
                continue;
            }
            break;
        }
        while (index < count)
        {
            if (lines[index] != "")
            {
                licenseXml += lines[index] + ResourceStrings.LookupString(24285);
            }
            index += 1;
        }
        try
        {
            System.Xml.XmlDocument licenseDoc = new System.Xml.XmlDocument();
            licenseDoc.LoadXml(licenseXml);
            XmlNodeList serverNodes = licenseDoc.GetElementsByTagName(ResourceStrings.LookupString(27015));
            // A document containing the server element is saved as the server configuration; any
            // other document is saved as the license file.
            var targetFile = serverNodes == null || serverNodes.Count == 0 ? licenseFile : serverConfigFile;
            System.Xml.XmlTextWriter textWriter = new System.Xml.XmlTextWriter(targetFile, System.Text.Encoding.UTF8);
            textWriter.Formatting = System.Xml.Formatting.Indented;
            licenseDoc.WriteTo(textWriter);
            textWriter.Flush();
            textWriter.Close();
            if (System.IO.File.Exists(targetFile))
            {
                // The file content doubles as the message buffer. Because CheckLicense returns
                // Granted from its cache while validUntil is in the future, the newly saved file
                // is only read when no grant is cached.
                if (ValidateLicenseOffline(ref content) == LicenseManager.LicenseStatus.Granted)
                {
                    System.Windows.Forms.MessageBox.Show(ResourceStrings.LookupString(28553), ResourceStrings.LookupString(28585));
                    return true;
                }
            }
        }
        catch (Exception)
        {
            // Clipboard.SetText rejects an empty string, so a resource text is used in its place
            // before the failed content is copied for the user.
            if (content == "")
            {
                content = ResourceStrings.LookupString(28241);
            }
            System.Windows.Forms.Clipboard.SetText(content);
            System.Windows.Forms.MessageBox.Show(ResourceStrings.LookupString(28249), ResourceStrings.LookupString(28665), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            return false;
        }
        // Reached when the saved file is missing or verification did not grant; the user sees a
        // failure box.
        System.Windows.Forms.MessageBox.Show(ResourceStrings.LookupString(28209), ResourceStrings.LookupString(28665));
        return false;
    }
}
