/*
 * Wraps one Revit parameter and forwards each read and write to it. Only the element-id and
 * storage-type members translate between Revit's types and this library's own. Which As* reader
 * gives a meaningful value depends on the parameter's storage type, so callers check StorageType
 * before picking one.
 */
namespace RevitUtils
{
    /// <summary>
    /// Wraps a Revit parameter; the setters need an open transaction and return false when the value
    /// does not fit the storage type.
    /// </summary>
    public class Parameter
    {
        private Autodesk.Revit.DB.Parameter _parameter;

        public Parameter(Autodesk.Revit.DB.Parameter p)
        {
            _parameter = p;
        }

        public Autodesk.Revit.DB.Parameter RevitParameter
        {
            get { return _parameter; }
        }

        public string Name
        {
            get { return _parameter.Definition.Name; }
        }

        /// <summary>
        /// Builds a new Definition wrapper on each read, so two reads give two distinct objects
        /// over the same Revit definition.
        /// </summary>
        public Definition Definition
        {
            get { return new Definition(_parameter.Definition); }
        }

        public StorageType StorageType
        {
            // Converts through int, so the mapping is by numeric value. It holds only while
            // StorageType lists its members in the same order as Revit's enum, None at 0 through
            // ElementId at 4.
            get { return (StorageType)(int)_parameter.StorageType; }
        }

        public bool IsReadOnly
        {
            get { return _parameter.IsReadOnly; }
        }

        public string AsString()
        {
            return _parameter.AsString();
        }

        public double AsDouble()
        {
            return _parameter.AsDouble();
        }

        public int AsInteger()
        {
            return _parameter.AsInteger();
        }

        public string AsValueString()
        {
            return _parameter.AsValueString();
        }

        public ElementId AsElementId()
        {
            // Copies the integer value into a fresh wrapper, so later changes to the returned id
            // do not touch the parameter.
            ElementId id = new ElementId();
            id.Value = _parameter.AsElementId().IntegerValue;
            return id;
        }

        public bool Set(string value)
        {
            return _parameter.Set(value);
        }

        public bool Set(double value)
        {
            return _parameter.Set(value);
        }

        public bool Set(int value)
        {
            return _parameter.Set(value);
        }

        public bool Set(ElementId value)
        {
            return _parameter.Set(new Autodesk.Revit.DB.ElementId(value.Value));
        }

        public bool SetValueString(string value)
        {
            return _parameter.SetValueString(value);
        }
    }
}
