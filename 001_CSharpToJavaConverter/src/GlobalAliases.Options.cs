// Aliases of the "Options dialog and replacement editors" section of GlobalAliases.cs whose
// existing type is not in the build yet. Each line moves to that section when the file of its
// type joins the build.
global using AddClassForm = TypeReplacementForm;
