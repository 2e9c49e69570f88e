// Other names of existing types, one line each: `global using Alias = ExistingType;`.

// Enums and keyword tables

// String, ordinal and bracket helpers

// Settings, program state and the licence

// Records and data types

// Classes with more than one version or piece

// The main window and its panes
global using frmAppMain = frmMain;
global using frmConvertCode = frmMain;
global using ctlLinkedControl = frmMain;
