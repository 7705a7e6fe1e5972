/*
 * A plain holder for two integer positions, a record index and a form index, both starting at
 * zero. Nothing here checks their range or ties them to each other.
 */
namespace EvvoDex.Template.Documents
{
    public class DocumentStatement
    {
        private int recordIndex;
        private int formIndex;
        public int RecordIndex
        {
            get
            {
                return this.recordIndex;
            }
            set
            {
                this.recordIndex = value;
            }
        }
        public int FormIndex
        {
            get
            {
                return this.formIndex;
            }
            set
            {
                this.formIndex = value;
            }
        }
    }
}
