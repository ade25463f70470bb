using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace Nova1200
{
    /// <summary>
    /// Typed data set of the part catalog, for the part list reports. Its tables come from the
    /// embedded schema PartCatalog.xsd; ReadXml fills them from DataPath + PartCatalog.xml.
    /// </summary>
    public class PartCatalog : DataSet
    {
        public PartCatalog()
        {
            // The schema's Part columns are merged into the typed table, which makes PartRow rows.
            Tables.Add(new PartDataTable());
            using (System.IO.Stream stream = typeof(PartCatalog).Assembly.GetManifestResourceStream("Nova1200.PartCatalog.xsd"))
            using (DataSet schema = new DataSet())
            {
                schema.ReadXmlSchema(stream);
                Merge(schema, false, MissingSchemaAction.Add);
            }
        }

        public PartDataTable Part
        {
            get { return (PartDataTable)Tables["Part"]; }
        }

        public class PartDataTable : DataTable, IEnumerable<PartRow>
        {
            public PartDataTable() : base("Part")
            {
            }

            protected override Type GetRowType()
            {
                return typeof(PartRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new PartRow(builder);
            }

            public IEnumerator<PartRow> GetEnumerator()
            {
                foreach (DataRow row in Rows)
                {
                    yield return (PartRow)row;
                }
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }
        }

        public class PartRow : DataRow
        {
            internal PartRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string PartNumber
            {
                get { return (string)this["PartNumber"]; }
                set { this["PartNumber"] = value; }
            }

            public int TestCount
            {
                get { return (int)this["TestCount"]; }
                set { this["TestCount"] = value; }
            }
        }
    }
}
