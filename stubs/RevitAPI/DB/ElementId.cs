// Stand-in for the host API's element id (Autodesk.Revit.DB.ElementId): an int, compared by value.
using System;

namespace Autodesk.Revit.DB
{
    public class ElementId : IComparable<ElementId>, IEquatable<ElementId>
    {
        public ElementId(int id) { IntegerValue = id; }
        public ElementId(BuiltInParameter parameterId) { IntegerValue = (int)parameterId; }
        public ElementId(BuiltInCategory categoryId) { IntegerValue = (int)categoryId; }

        public int IntegerValue { get; private set; }

        public static ElementId InvalidElementId { get { return new ElementId(-1); } }

        public int CompareTo(ElementId other) { return IntegerValue.CompareTo(other.IntegerValue); }
        public bool Equals(ElementId other) { return !ReferenceEquals(other, null) && other.IntegerValue == IntegerValue; }
        public override bool Equals(object obj) { return Equals(obj as ElementId); }
        public override int GetHashCode() { return IntegerValue; }
        public override string ToString() { return IntegerValue.ToString(); }

        public static bool operator ==(ElementId a, ElementId b) { return ReferenceEquals(a, null) ? ReferenceEquals(b, null) : a.Equals(b); }
        public static bool operator !=(ElementId a, ElementId b) { return !(a == b); }
    }

    /// <summary>Id of an element in this document or in a linked one (links are not modelled).</summary>
    public class LinkElementId
    {
        public LinkElementId(ElementId hostElementId) { HostElementId = hostElementId; LinkInstanceId = ElementId.InvalidElementId; }
        public ElementId HostElementId { get; private set; }
        public ElementId LinkInstanceId { get; private set; }
    }
}
