using System.IO;
using System.Reflection;

namespace NEO2G_programmer.Utilities
{
    /// <summary>
    /// Read-only assembly metadata and fixed contact strings for display.
    /// </summary>
    static class ApplicationInfo
    {
        public static System.Version Version
        {
            get
            {
                // GetCallingAssembly is the assembly of the method reading this property, so a
                // caller in another assembly gets that assembly's version, not this one's.
                return System.Reflection.Assembly.GetCallingAssembly().GetName().Version;
            }
        }

        /// <summary>
        /// Falls back to the executing assembly's file name when there is no title attribute or its
        /// title is empty. CodeBase is a URI, but GetFileNameWithoutExtension still strips the path
        /// and the extension.
        /// </summary>
        public static string Title
        {
            get
            {
                // Get all Title attributes on this assembly.
                object[] attributes = System.Reflection.Assembly.GetCallingAssembly().GetCustomAttributes(
                        typeof(AssemblyTitleAttribute), false);
                // If there is at least one Title attribute.
                if (attributes.Length > 0)
                {
                    // Select the first one.
                    AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];

                    // If it is not an empty string, return it.
                    if (titleAttribute.Title.Length > 0)
                        return titleAttribute.Title;
                }
                // If there was no Title attribute, or if the Title attribute was the empty 
                // string, return the .exe name.
                return System.IO.Path.GetFileNameWithoutExtension(
                        System.Reflection.Assembly.GetExecutingAssembly().CodeBase);
            }
        }

        /// <summary>
        /// Returns an empty string, not null, when the attribute is absent. A present attribute's
        /// value is returned unchecked, so an empty Product also gives an empty string, with no
        /// file-name fallback.
        /// </summary>
        public static string ProductName
        {
            get
            {
                // Get all Product attributes on this assembly.
                object[] attributes =
                    System.Reflection.Assembly.GetCallingAssembly().GetCustomAttributes(
                        typeof(System.Reflection.AssemblyProductAttribute), false);

                // If there is at least one Product attribute.
                if (attributes.Length > 0)
                {
                    // Select the first one.
                    AssemblyProductAttribute productAttribute = (AssemblyProductAttribute)attributes[0];

                    // Return it.
                    return productAttribute.Product;
                }
                // If there was no Product attribute, return an empty string.
                return "";
            }
        }

        /// <summary>
        /// Same pattern as ProductName.
        /// </summary>
        public static string Description
        {
            get
            {
                // Get all Description attributes on this assembly.
                object[] attributes =
                    System.Reflection.Assembly.GetCallingAssembly().GetCustomAttributes(
                        typeof(AssemblyDescriptionAttribute), false);

                // If there is at least one Description attribute.
                if (attributes.Length > 0)
                {
                    // Select the first one.
                    AssemblyDescriptionAttribute descriptionAttribute = (AssemblyDescriptionAttribute)attributes[0];

                    // Return it.
                    return descriptionAttribute.Description;
                }
                // If there was no Description attribute, return an empty string.
                return "";
            }
        }

        public static string CopyrightHolder
        {
            get
            {
                // Get all Copyright attributes on this assembly.
                object[] attributes =
                    System.Reflection.Assembly.GetCallingAssembly().GetCustomAttributes(
                        typeof(AssemblyCopyrightAttribute), false);

                // If there is at least one Copyright attribute.
                if (attributes.Length > 0)
                {
                    // Select the first one.
                    AssemblyCopyrightAttribute copyrightAttribute = (AssemblyCopyrightAttribute)attributes[0];

                    // Return it.
                    return copyrightAttribute.Copyright;
                }
                // If there was no Copyright attribute, return an empty string.
                return "";
            }
        }

        /// <summary>
        /// Empty string when there is no company attribute.
        /// </summary>
        public static string CompanyName
        {
            get
            {
                // Get all Company attributes on this assembly.
                object[] attributes =
                    System.Reflection.Assembly.GetCallingAssembly().GetCustomAttributes(
                        typeof(AssemblyCompanyAttribute), false);

                // If there is at least one Company attribute.
                if (attributes.Length > 0)
                {
                    // Select the first one.
                    AssemblyCompanyAttribute attribute = (AssemblyCompanyAttribute)attributes[0];

                    // Return it.
                    return attribute.Company;
                }
                // If there was no Company attribute, return an empty string.
                return "";
            }
        }

        /// <summary>
        /// The contact properties return fixed strings and are not read from assembly attributes,
        /// so changing them needs a code change.
        /// </summary>
        public static string CompanyAddress1
        {
            get
            {
                return "Example Street 1";
            }
        }

        public static string CompanyAddress2
        {
            get
            {
                return "SE-000 00 Exampletown";
            }
        }

        public static string CompanyAddress3
        {
            get
            {
                return "Sweden";
            }
        }

        public static string CompanyHTTPsv
        {
            get
            {
                return "http://www.vendor.example/se";
            }
        }

        public static string CompanyHTTPen
        {
            get
            {
                return "http://www.vendor.example/se/en";
            }
        }

        public static string CompanyEmail
        {
            get
            {
                return "info@vendor.example";
            }
        }
    }
}
