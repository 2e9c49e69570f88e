// String, ordinal and bracket helpers: alias lines waiting for their classes to join the build (moved to GlobalAliases.cs then).
global using ElvaLin_g1460 = Copyright_LorriVik_g1460;
global using _g1460 = Copyright_LorriVik_g1460;
global using ElvaLin_g1615 = Copyright_LorriVik_g1615;
