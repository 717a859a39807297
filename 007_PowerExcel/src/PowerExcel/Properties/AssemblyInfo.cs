using System.Runtime.CompilerServices;

// the tests reach the add-in's internal members (Globals, the ribbon's buttons, the forms' controls)
[assembly: InternalsVisibleTo("PowerExcel.Tests")]
