namespace Copyright_LorriVik
{
	class Copyright
	{
		internal string copyright;
		internal string startYear;
		internal string endYear;
		internal Copyright(string copyright, string startYear, string endYear)
		{
			this.copyright = copyright;
			this.startYear = startYear;
			this.endYear = endYear;
		}
	}
} // end of namespace
