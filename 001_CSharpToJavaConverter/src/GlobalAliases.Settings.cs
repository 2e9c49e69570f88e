// Aliases of the "Settings, program state and the licence" section of GlobalAliases.cs whose
// existing type is not in the build yet. Each line moves to that section when the file of its
// type joins the build.
global using _g1234 = LicenseState.ConversionScope;
global using _g1143 = LicenseState.ConversionScope;
global using ConversionKind = LicenseState.ConversionScope;
global using JavaTargetCommonOptions = JavaTargetOptions;
global using gSettings = CSCONV.gSettings;
