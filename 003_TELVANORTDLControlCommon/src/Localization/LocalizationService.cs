using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using TELVANOR.Localization.WPF;
using TELVANOR.TDLControl.Common.Exceptions;

namespace TELVANOR.TDLControl.Common.Localization;

/// <summary>
///     A simple localization service that offers the following features:
///     - provides a list of currently available supported cultures
///     - provides a list of localized strings for a given localized giving enum resource (convenient for localized
///     ListBox, ComboBox etc. binding)
///     - provides localized resource strings (globally available)
///     - supports changing the resources at runtime
///     Notes:
///     - the service is a singleton
///     - convention: the ResourceId enum items CANNOT contain any other characters than str(A-Z - _ )
///     - LocalizedEnumItemMember domain object serves the display part only (e.g. of UI elements); only contains the raw
///     value of the enum but does not populate further INFORMATION STUFF
/// </summary>
public class LocalizationService : INotifyPropertyChanged
{
    private const string ResourceFileName = "Resources";
    private const string ResourcePath = @"Localization\LocalizationFiles";
    private static LocalizationService instance;
    private readonly List<CultureInfo> availableCulture;
    private readonly TELVANORResourceManager resourceManager;

    public LocalizationService()
    {
        resourceManager = new TELVANORResourceManager();
        // Language files are read from a subfolder beside the executing assembly.
        resourceManager.LoadResources(Path.Combine(PrivateFolder, ResourcePath), ResourceFileName);
        availableCulture = new List<CultureInfo>(resourceManager.GetAvailableCultures());
        Resources = new LocalizedResources();
    }

    /// <summary>
    /// Directory of the executing assembly, or an empty string when there is no assembly.
    /// </summary>
    public static string PrivateFolder
    {
        get
        {
            var path = string.Empty;
            var assembly = Assembly.GetExecutingAssembly();
            if (assembly != null)
            {
                path = Path.GetDirectoryName(assembly.Location);
            }

            return path;
        }
    }

    /// <summary>
    ///     The singleton's instance.
    /// </summary>
    /// <value>The singleton instance.</value>
    public static LocalizationService Instance =>
        instance ??= Application.Current != null
            ? Application.Current.Resources["LocalizationServiceInstance"] as LocalizationService
            : new LocalizationService();

    /// <summary>
    ///     Gets or sets the current (setter) culture. Note that if an unsupported culture is set only the resources
    ///     are refreshed.
    /// </summary>
    /// <value>The culture.</value>
    public CultureInfo CurrentCulture
    {
        get => resourceManager.CurrentCulture;
        set
        {
            // An unsupported culture only refreshes the texts and keeps the old culture without
            // raising CurrentCulture. Setting the culture already active does nothing.
            if (availableCulture != null && availableCulture.Contains(value))
            {
                if (resourceManager != null && !resourceManager.CurrentCulture.Equals(value))
                {
                    // The culture must be set before the refresh, which reads CurrentCulture. The
                    // change is raised after it, so listeners see the new texts.
                    resourceManager.CurrentCulture = value;
                    UpdateResources();
                    OnPropertyChanged("CurrentCulture");
                    return;
                }
            }
            else
            {
                UpdateResources();
            }
        }
    }

    public LocalizedResources Resources { get; }

    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    ///     Extracts the resource id (key) from the passed (lambda) selector and returns it. Resource id (key) convention:
    ///     Resource + id
    /// </summary>
    /// <param name="exp">The expression.</param>
    /// <returns>Id of localized resource entry.</returns>
    public int GetLocalizationResourceId(Expression<Func<LocalizedResources, object>> exp)
    {
        SanityChecks.Requires<TdlControlFatalException>(exp != null, "exp is null");

        var propertyName = string.Empty;
        var resourceId = 0;
        if (exp != null)
        {
            if (exp.Body is UnaryExpression unaryExp)
            {
                if (unaryExp.Operand is MemberExpression memberExp)
                {
                    propertyName = memberExp.Member.Name;
                }
            }
            else if (exp.Body is MemberExpression memberExp)
            {
                propertyName = memberExp.Member.Name;
            }
        }

        // TrimStart removes any leading characters found in "Resource", not the literal prefix.
        // For example, "Resource12" becomes "12" and gives id 12.
        propertyName = propertyName.TrimStart("Resource".ToCharArray());
        // A name without a numeric tail fails to parse, and the method then returns 0.
        int.TryParse(propertyName, out resourceId);

        return resourceId;
    }

    /// <summary>
    ///     Returns a list of available (supported) cultures where every item contains a localized cultures display name,
    ///     resource id, value and raw ISO culture name.
    /// </summary>
    /// <returns>A list of localized cultures.</returns>
    public IEnumerable<LocalizedEnumItemMember> GetLocalizedAvailableCultures()
    {
        var localizedCultures = new List<LocalizedEnumItemMember>();
        // Cultures are named in the current language. When the current culture has no resources,
        // the list is empty.
        foreach (var cultureInfo in availableCulture)
        {
            if (resourceManager[CurrentCulture] != null)
            {
                // This is a substring match on the culture name, and the first commented entry
                // wins.
                var resourceEntry = resourceManager[CurrentCulture].ResourceEntries
                    .FirstOrDefault(res =>
                        !string.IsNullOrEmpty(res.Comment) && res.Identifier.Contains(cultureInfo.Name));
                var resourceIdentifierAsString = resourceEntry != null ? resourceEntry.Id : string.Empty;
                // An entry whose Id is not a ResourceIdentifier name falls back to the culture's
                // English name.
                if (Enum.IsDefined(typeof(ResourceIdentifier), resourceIdentifierAsString) &&
                    Enum.TryParse(resourceIdentifierAsString, out ResourceIdentifier resourceIdentifier))
                {
                    var loc = new LocalizedEnumItemMember(cultureInfo, resourceIdentifier,
                        obj => (obj as CultureInfo)?.DisplayName);
                    localizedCultures.Add(loc);
                }
                else
                {
                    localizedCultures.Add(new LocalizedEnumItemMember(cultureInfo, cultureInfo.EnglishName));
                }
            }
        }

        return localizedCultures;
    }

    /// <summary>
    ///     Gets the a localized string my resource id as string. If no culture is explicitly passed as parameter then the
    ///     current culture is used. If the requested culture is not available an exception is thrown. If the resource
    ///     id cannot be found in the culture's resources the currently loaded resources are used as fallback.
    /// </summary>
    /// <returns>The resource string.</returns>
    /// <param name="resourceId">Resource identifier as string.</param>
    public string GetLocalizedResourceString(string resourceId, CultureInfo culture = null)
    {
        // The key is resourceId unchanged.
        var key = resourceId.ToString(CultureInfo.InvariantCulture);
        string result;
        if (culture == null)
        {
            var resource = resourceManager[CurrentCulture];
            if (resource == null)
            {
                throw new TdlControlException(
                    $"Default culture is not supported by TDLControl.");
            }

            // Missing keys go through Enum.Parse, which throws when resourceId is not a
            // ResourceIdentifier name.
            result = resource.Contains(key) && resource[key] != null
                ? resource[key].Value as string
                : GetLocalizedString((ResourceIdentifier)Enum.Parse(typeof(ResourceIdentifier), resourceId));
        }
        else
        {
            var resource = resourceManager[culture];
            if (resource == null)
            {
                throw new TdlControlException(
                    $"Passed culture ({culture.DisplayName}) is not supported by TDLControl.");
            }

            // The fallback reads Resources, which holds current-culture text, not text for the
            // passed culture.
            result = resource.Contains(key) && resource[key] != null
                ? resource[key].Value as string
                : GetLocalizedString((ResourceIdentifier)Enum.Parse(typeof(ResourceIdentifier), resourceId));
        }

        return result;
    }

    /// <summary>
    ///     Gets the localized string.
    /// </summary>
    /// <returns>The localized string.</returns>
    /// <param name="resourceId">Resource identifier.</param>
    public string GetLocalizedString(ResourceIdentifier resourceId)
    {
        // GetName gives null for an undefined value, which is returned as is. A name without a
        // matching Resources property gives an empty string.
        var resourceName = Enum.GetName(typeof(ResourceIdentifier), resourceId);
        if (!string.IsNullOrEmpty(resourceName))
        {
            var propertyInfo = Resources.GetType().GetProperty(resourceName);
            return propertyInfo != null ? propertyInfo.GetValue(Resources, null) as string : string.Empty;
        }

        return resourceName;
    }

    /// <summary>
    ///     Raises the property changed event.
    /// </summary>
    /// <param name="propertyName">The property name.</param>
    protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    ///     Updates the resources.
    /// </summary>
    private void UpdateResources()
    {
        // Every public property of Resources is overwritten. Text from the current culture wins,
        // then text from "en", and null or empty values become an empty string.
        var propertyInfos = Resources.GetType().GetProperties();

        var resourceCurrentCultures = resourceManager[CurrentCulture];
        var resourceEnUs = resourceManager[new CultureInfo("en")];

        foreach (var propertyInfo in propertyInfos)
        {
            var propertyName = propertyInfo.Name;
            var resourceValue = string.Empty;
            if (resourceCurrentCultures != null && resourceCurrentCultures.Contains(propertyName) &&
                resourceCurrentCultures[propertyName] != null)
            {
                resourceValue = resourceCurrentCultures[propertyName].Value as string;
            }
            else if (resourceEnUs != null && resourceEnUs.Contains(propertyName) && resourceEnUs[propertyName] != null)
            {
                resourceValue = resourceEnUs[propertyName].Value as string;
            }

            if (string.IsNullOrEmpty(resourceValue))
            {
                resourceValue = string.Empty;
            }

            propertyInfo.SetValue(Resources, resourceValue, null);
        }
    }
}
