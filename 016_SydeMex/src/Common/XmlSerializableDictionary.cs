using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SydeMex.Common
{
    public class XmlSerializableDictionary<TKey, TValue>
    {
    }
}
