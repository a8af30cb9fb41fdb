using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

[assembly: AssemblyTitle("ESSMobile")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("Lorvelor")]
[assembly: AssemblyProduct("EMSSMobile")]
[assembly: AssemblyCopyright("Lorvelor")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
[assembly: InternalsVisibleTo("ESSMobile.UnitTests")]
[assembly: XmlnsDefinition("http://xamarin.com/schemas/2014/forms/design", "ESSMobile.UnitTests")]
