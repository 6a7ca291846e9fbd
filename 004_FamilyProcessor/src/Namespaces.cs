// Namespaces that files name in a using directive but that hold nothing the module uses.
namespace FamilyProcessor.Events
{
}

namespace FamilyProcessor.Families
{
}

namespace BIMAssist.Forms
{
}
