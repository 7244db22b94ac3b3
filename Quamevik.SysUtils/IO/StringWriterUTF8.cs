/*
 * StringWriter that reports UTF-8 as its Encoding instead of the default UTF-16.
 */
using System.IO;
using System.Text;

namespace Quamevik.SysUtils.IO
{
    public class StringWriterUTF8
         : StringWriter
    {
        public override Encoding Encoding
        {
            get { return Encoding.UTF8; }
        }
    }
}
