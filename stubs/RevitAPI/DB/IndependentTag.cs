// Stand-in for the host API's element tag (Autodesk.Revit.DB.IndependentTag): a tag element of the model
// file (Class="IndependentTag"), linked to the tagged element by its attributes.
namespace Autodesk.Revit.DB
{
    public class IndependentTag : Element { }
}
