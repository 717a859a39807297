using System.Runtime.CompilerServices;

// the tests answer the registration and license-password dialogs
[assembly: InternalsVisibleTo("PowerExcel.Tests")]
