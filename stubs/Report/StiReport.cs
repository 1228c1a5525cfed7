// Stand-in for the report engine (Stimulsoft.Report), which no package registry here serves.
// It holds only what HuyetProvider calls: a template's declared variables and their values.
// It renders nothing.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Stimulsoft.Report
{
    public class StiReport
    {
        public StiReport()
        {
            Dictionary = new StiDictionary();
        }

        public StiDictionary Dictionary { get; private set; }

        /// <summary>The template file the report was loaded from; null until Load.</summary>
        public string ReportFile { get; private set; }

        /// <summary>Reads the variables the template declares (its Variable elements).</summary>
        public void Load(string path)
        {
            Dictionary.Variables.AddRange(XDocument.Load(path).Descendants("Variable")
                .Select(e => new StiVariable { Name = (string)e.Attribute("Name") }));
            ReportFile = path;
        }

        /// <summary>The stand-in has no expressions to compile: the values stay as they were set.</summary>
        public void Compile()
        {
        }
    }

    public class StiDictionary
    {
        public StiDictionary()
        {
            Variables = new StiVariablesCollection();
        }

        public StiVariablesCollection Variables { get; private set; }
    }

    public class StiVariablesCollection : List<StiVariable>
    {
        /// <summary>The variable with that name, or null when the template declares none.</summary>
        public StiVariable this[string name]
        {
            get { return Find(v => v.Name == name); }
        }
    }

    public class StiVariable : Components.StiExpression
    {
        public string Name { get; set; }

        public object ValueObject { get; set; }
    }
}

namespace Stimulsoft.Report.Components
{
    public class StiExpression
    {
        public string Value { get; set; }
    }
}
