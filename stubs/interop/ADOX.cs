// Stand-in for the ADOX COM library (ADO Ext. for DDL and Security), which creates Microsoft
// Access files. Access and its Jet engine are programs these machines lack, so Create refuses.
using System;

namespace ADOX
{
    public class Catalog
    {
        public object Create(string connectString)
        {
            throw new NotSupportedException("Microsoft Access (ADOX) is not available on this computer.");
        }
    }
}
