/*
 * Fills the inherited unit list from directories and runs bulk operations over those units.
 * ShareMethodCollections hands each unit the project-wide method table and this package's merged
 * one.
 */
using System;
using System.Collections.Generic;

internal class ProjectPackageSearch : PackageSearch
{
    /// <summary>
    /// Adds a unit only when symbols were found and no equal unit is listed; returns true in both
    /// of those cases.
    /// </summary>
    internal bool AddSearchUnit(string directory, bool metricsOnly)
    {
        bool symbolsFound;
        SearchUnit su = new SearchUnit(directory, metricsOnly, out symbolsFound);
        if (symbolsFound && su != null)
        {
            if (!searchUnits.Contains(su))
            {
                searchUnits.Add(su);
            }
            return true;
        }
        return false;
    }

    internal void ResetSearchUnits()
    {
        foreach (SearchUnit su in searchUnits)
        {
            su.Reset();
        }
    }

    internal void ShareMethodCollections()
    {
        Dictionary<string, List<StructuredMethodName>> methodDict = SymbolSearchProject.Instance.Methods;
        Dictionary<string, List<StructuredMethodName>> secondary = Methods;
        foreach (SearchUnit su in searchUnits)
        {
            su.SaveMethodCollection(methodDict, secondary);
        }
    }
}
