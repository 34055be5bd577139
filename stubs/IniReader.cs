// Stand-in for Org.Mentalis.Files.IniReader (Mentalis.org's INI class, outside code, not in this
// repository), with only the members the form calls. The work is handed on to the ini-parser
// package; the file is read and written as UTF-8.
using System.Collections;
using System.Text;
using IniParser;
using IniParser.Model;

namespace Org.Mentalis.Files
{
	public class IniReader
	{
		private string fajl;
		private FileIniDataParser elemzo=new FileIniDataParser();
		private IniData adat;

		public IniReader(string file)
		{
			fajl=file;
			adat=elemzo.ReadFile(fajl,Encoding.UTF8);
		}

		/// <summary>
		/// The value of key in section, or "" when either is absent.
		/// </summary>
		public string ReadString(string section,string key)
		{
			if(section==null || !adat.Sections.ContainsSection(section))	return "";
			string s=adat[section][key];
			return s==null ? "" : s;
		}

		/// <summary>
		/// The section names in the order the file holds them.
		/// </summary>
		public ArrayList GetSectionNames()
		{
			ArrayList nevek=new ArrayList();
			foreach(SectionData sd in adat.Sections)	nevek.Add(sd.SectionName);
			return nevek;
		}

		/// <summary>
		/// Sets key in section and saves the file at once.
		/// </summary>
		public void Write(string section,string key,string value)
		{
			if(!adat.Sections.ContainsSection(section))	adat.Sections.AddSection(section);
			adat[section][key]=value;
			elemzo.WriteFile(fajl,adat,new UTF8Encoding(false));
		}
	}
}
