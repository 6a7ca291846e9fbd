/*
 * Static helpers for one interactive pick, and pairs of lookups that turn the integer values of
 * enumerated parameters into display names and back, plus name lists for the choices. Each lookup
 * is an if-chain whose last branch catches everything else: an unknown id gives the last name and
 * an unknown name gives the last id. A name read from an id therefore converts back to that same
 * id when the id is in range, while any out-of-range id collapses to the last one. In most lists
 * the position of a name matches its id; the stick symbol and structural lists are exceptions.
 */
using System.Collections.Generic;
using RevitUtils;

namespace MatchInstanceParameters
{
    public class MIPUtils
    {
        /// <summary>
        /// Clears the current selection first, and returns null when the pick is cancelled or
        /// fails, so every caller has to handle null.
        /// </summary>
        public static Element PickOne(Application application)
        {
            application.ActiveDocument.Selection.Clear();
            Element element;
            if (application.ActiveDocument.Selection.PickOne(out element))
            {
                return element;
            }
            return null;
        }

        public static List<string> GetBearingChordNames()
        {
            return new List<string>() { "Vertical", "Horizontal" };
        }

        /// <summary>
        /// Only "Vertical" gives 0; anything else, including null or a misspelt name, gives 1.
        /// </summary>
        public static int GetBearingChordIdFromName(string name)
        {
            if (name == "Vertical")
                return 0;
            else
                return 1;
        }

        public static string GetBearingChordNameFromId(int id)
        {
            if (id == 0)
                return "Vertical";
            else
                return "Horizontal";
        }

        public static List<string> GetBearingVerticalJustificationNames()
        {
            return new List<string>() { "Middle Chord", "Horizontal", "Vertical" };
        }

        /// <summary>
        /// "Middle Chord" gives 0, "Horizontal" gives 1 and any other text gives 2, so position in
        /// the name list equals the id.
        /// </summary>
        public static int GetBearingVerticalJustificationIdFromName(string name)
        {
            if (name == "Middle Chord")
                return 0;
            else if (name == "Horizontal")
                return 1;
            else
                return 2;
        }

        public static string GetBearingVerticalJustificationNameFromId(int id)
        {
            if (id == 0)
                return "Middle Chord";
            else if (id == 1)
                return "Horizontal";
            else
                return "Vertical";
        }

        public static List<string> GetLateralJustificationNames()
        {
            return new List<string>() { "Middle Chord", "X Y Middle", "Negative X Negative Y" };
        }

        /// <summary>
        /// The names are in id order, 0 to 3, so "Default" is 3 and is also what any unknown id
        /// reads back as.
        /// </summary>
        public static List<string> GetZDirectionJustificationNames()
        {
            return new List<string>() { "Horizontal", "Middle Chord", "Vertical", "Default" };
        }

        /// <summary>
        /// Any id above 1, or a negative one, reads as "Negative X Negative Y", which converts back
        /// to 2.
        /// </summary>
        public static string GetLaterJustificationNameFromId(int id)
        {
            if (id == 0)
                return "Middle Chord";
            else if (id == 1)
                return "X Y Middle";
            else
                return "Negative X Negative Y";
        }

        public static string GetZDirectionJustificationNameFromId(int id)
        {
            if (id == 0)
                return "Horizontal";
            else if (id == 1)
                return "Middle Chord";
            else if (id == 2)
                return "Vertical";
            else
                return "Default";
        }

        /// <summary>
        /// Mirrors GetLaterJustificationNameFromId: the names in the list map to 0, 1 and 2 in list
        /// order.
        /// </summary>
        public static int GetLaterJustificaitonIdFromName(string name)
        {
            if (name == "Middle Chord")
                return 0;
            else if (name == "X Y Middle")
                return 1;
            else
                return 2;
        }

        public static int GetZDirectionJustificationIdFromName(string name)
        {
            if (name == "Horizontal")
                return 0;
            else if (name == "Middle Chord")
                return 1;
            else if (name == "Vertical")
                return 2;
            else
                return 3;
        }

        public static List<string> GetRigidLinkNames()
        {
            return new List<string>() { "No", "Yes", "Yes + Release" };
        }

        /// <summary>
        /// Example: id 5 reads as "Yes + Release", and GetRigidLinkIdFormName turns that back into
        /// 2, not 5.
        /// </summary>
        public static string GetRigidLinknameFromId(int id)
        {
            if (id == 0)
                return "No";
            else if (id == 1)
                return "Yes";
            else
                return "Yes + Release";
        }

        public static int GetRigidLinkIdFormName(string name)
        {
            if (name == "No")
                return 0;
            else if (name == "Yes")
                return 1;
            else
                return 2;
        }

        public static List<string> GetReleaseNames()
        {
            return new List<string>() { "Fixed", "Shear", "Force", "None" };
        }

        /// <summary>
        /// Ids 0 to 2 are Fixed, Shear and Force; any other id, for example 7 or -1, reads as
        /// "None", which converts back to 3.
        /// </summary>
        public static string GetReleaseNameFromId(int id)
        {
            if (id == 0)
                return "Fixed";
            else if (id == 1)
                return "Shear";
            else if (id == 2)
                return "Force";
            else
                return "None";
        }

        public static int GetReleaseIdFromName(string name)
        {
            if (name == "Fixed")
                return 0;
            else if (name == "Shear")
                return 1;
            else if (name == "Force")
                return 2;
            else
                return 3;
        }

        public static List<string> GetAnalyzeAsNames()
        {
            return new List<string>() { "Not Analyzed", "Beam", "Strut", "Column" };
        }

        /// <summary>
        /// Any id not 0 to 2 reads as "Column", and GetAnalyzeAsIdFromName maps "Column" and any
        /// other unknown name to 3.
        /// </summary>
        public static string GetAnalyzeAsNameFromId(int id)
        {
            if (id == 0)
                return "Not Analyzed";
            else if (id == 1)
                return "Beam";
            else if (id == 2)
                return "Strut";
            else
                return "Column";
        }

        public static int GetAnalyzeAsIdFromName(string name)
        {
            if (name == "Not Analyzed")
                return 0;
            else if (name == "Beam")
                return 1;
            else if (name == "Strut")
                return 2;
            else
                return 3;
        }

        public static List<string> GetHorizontalJustificationNames()
        {
            return new List<string>() { "Middle Chord", "Left", "Right" };
        }

        /// <summary>
        /// The names are in id order for GetVeritcalJustificationNameFromId and
        /// GetVerticalJustificationIdFromName: "Bottom" 0, "Vertical" 1, "Horizontal" 2.
        /// </summary>
        public static List<string> GetVeritcalJustificationNames()
        {
            return new List<string>() { "Bottom", "Vertical", "Horizontal"};
        }

        public static string GetHorizontalJustificationNameFromId(int id)
        {
            if (id == 0)
                return "Middle Chord";
            else if (id == 1)
                return "Left";
            else
                return "Right";
        }

        public static int GetVerticalJustificationIdFromName(string name)
        {
            if (name == "Bottom")
                return 0;
            else if (name == "Vertical")
                return 1;
            else
                return 2;
        }

        public static string GetVeritcalJustificationNameFromId(int id)
        {
            if (id == 0)
                return "Bottom";
            else if (id == 1)
                return "Vertical";
            else
                return "Horizontal";
        }

        /// <summary>
        /// Mirrors GetHorizontalJustificationNameFromId: "Middle Chord" 0, "Left" 1, anything else
        /// 2.
        /// </summary>
        public static int GetHoriztonalJustificationIdFromName(string name)
        {
            if (name == "Middle Chord")
                return 0;
            else if (name == "Left")
                return 1;
            else
                return 2;
        }

        /// <summary>
        /// The names are in id order 0 to 5, so "Center of Left" is 5, the catch-all in both
        /// directions.
        /// </summary>
        public static List<string> GetLocationLineNames()
        {
            return new List<string>() { "Wall Centerline", "Finish Face: Exterior", "Finish Face: Interior", "Core Centerline", "Not Defined", "Center of Left" };
        }

        public static string GetLocationLineNameFromId(int id)
        {
            if (id == 0)
                return "Wall Centerline";
            else if (id == 1)
                return "Finish Face: Exterior";
            else if (id == 2)
                return "Finish Face: Interior";
            else if (id == 3)
                return "Core Centerline";
            else if (id == 4)
                return "Not Defined";
            else
                return "Center of Left";
        }

        public static int GetLocationLineIdFromName(string name)
        {
            if (name == "Wall Centerline")
                return 0;
            else if (name == "Finish Face: Exterior")
                return 1;
            else if (name == "Finish Face: Interior")
                return 2;
            else if (name == "Core Centerline")
                return 3;
            else if (name == "Not Defined")
                return 4;
            else
                return 5;
        }

        /// <summary>
        /// This list does not match the id lookups: "Wide Flange Column" is matched by no branch
        /// and so gets 4, the same as "Column", while "Joist" (id 3) is not offered here.
        /// </summary>
        public static List<string> GetStructuralNames()
        {
            return new List<string>() { "Beam", "Brace", "Girder", "Wide Flange Column" };
        }

        /// <summary>
        /// Position in this list is not the id: "Vertical" is first but has id 2, "Horizontal" has
        /// 0 and "Web" has 1.
        /// </summary>
        public static List<string> GetStickSymbolNames()
        {
            return new List<string>() { "Vertical", "Horizontal","Web" };
        }

        /// <summary>
        /// Id 2 reads as "Vertical", 0 as "Horizontal", and 1 or any other id as "Web", which
        /// converts back to 1.
        /// </summary>
        public static string GetStickSymbolNameFromId(int id)
        {
            if (id == 2)
                return "Vertical";
            else if (id == 0)
                return "Horizontal";
            else
                return "Web";
        }

        public static int GetStickSymbolIdFromName(string name)
        {
            if (name == "Vertical")
                return 2;
            else if (name == "Horizontal")
                return 0;
            else
                return 1;
        }


        /// <summary>
        /// Id 3 reads as "Joist" and any id from 4 up, or a negative one, reads as "Column", which
        /// converts back to 4.
        /// </summary>
        public static string GetStructuralNameFromId(int id)
        {
            if (id == 0)
                return "Beam";
            else if (id == 1)
                return "Brace";
            else if (id == 2)
                return "Girder";
            else if (id == 3)
                return "Joist";
            else
                return "Column";
        }

        public static int GetStructuralIdFromName(string name)
        {
            if (name == "Beam")
                return 0;
            else if (name == "Brace")
                return 1;
            else if (name == "Girder")
                return 2;
            else if (name == "Joist")
                return 3;
            else
                return 4;
        }
    }
}
