global using System;
global using System.Collections.Generic;
global using System.ComponentModel;
global using System.Data;
global using System.Linq;
global using System.Xml;
