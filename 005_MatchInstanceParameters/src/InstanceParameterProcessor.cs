/*
 * Runs the match-instance-parameters session: it loads the saved source instances, shows the
 * window and acts on the result the window reports. The pick-source, window-select and
 * add-to-targets results each run a selection in the active document, store what was picked on the
 * same window object and show that window again by recursion, so its state carries from round to
 * round. On OK the source instance is saved to disk and its flagged parameters are written to the
 * source element and then to each target whose matching parameter differs. Every write goes
 * through SetParameterFromMIPParameter, which tries conversions for particular names and types
 * before falling back to the storage type.
 */
using System;
using System.Collections.Generic;
using System.Windows.Shapes;
using System.Windows.Controls;
using RevitUtils;
using System.Runtime;

namespace MatchInstanceParameters
{
  public class InstanceParameterProcessor
  {
    #region Methods (5)

    // Public Methods (1) 

    public static void StartMatchInstanceParameters(Application application)
    {
      // Saved instances are keyed by Name; this same dictionary is passed down every redraw and
      // updated by Save when the user presses OK.
      Dictionary<string, MIPInstance> mipInstances = MIPInstance.LoadMIPInstances();
      var windowMatchInstanceParameters = new WindowMatchInstanceProperties(application, mipInstances);
      DrawWindow(application, windowMatchInstanceParameters, mipInstances);
    }

    // Private Methods (4) 

    private static void DrawWindow(Application application, WindowMatchInstanceProperties window, Dictionary<string, MIPInstance> mipInstances)
    {
      // ShowDialog blocks until the window closes with a WindowResult; any result not handled
      // below, such as closing without OK, just returns and ends the session without writing
      // anything.
      window.ShowDialog();
      if (window.WindowResult == MatchInstanceParameterWindowResult.SelectSource)
      {
        // A cancelled pick gives null, and a null or unsupported element leaves the new instance's
        // Name null, which sends it to the message branch below.
        Element element = MIPUtils.PickOne(application);
        MIPInstance mipInstance = new MIPInstance(application, element);
        if (mipInstance.Name != null)
        {
          window.MIPInstance = mipInstance;
          DrawWindow(application, window, mipInstances);
        }
        else
        {
          System.Windows.Forms.MessageBox.Show("Please select an element.");
          DrawWindow(application, window, mipInstances);
        }
      }
      else if (window.WindowResult == MatchInstanceParameterWindowResult.WindowSelect)
      {
        List<Element> selectedElements;
        // If the window selection fails or is cancelled, the current target list is kept and the
        // window is simply shown again.
        if (application.ActiveDocument.Selection.WindowSelect(out selectedElements))
        {
          window.Elements = selectedElements;
        }
        DrawWindow(application, window, mipInstances);
      }
      else if (window.WindowResult == MatchInstanceParameterWindowResult.AddToTargets)
      {
        List<Element> modifiedElements = new List<Element>();
        application.ActiveDocument.Selection.Clear();
        Element element;
        // Keeps picking until PickOne returns false, so the user can add any number of targets in
        // one pass.
        while (application.ActiveDocument.Selection.PickOne(out element))
        {
          modifiedElements.Add(element);
        }

        List<Element> originalElements = window.Elements;

        // Merges the new picks into the target list and skips ids already present; for example,
        // targets with ids {5, 7} plus picks {7, 9} give {5, 7, 9}. A repeated pick is also
        // skipped, because each added element joins the list that is checked next.
        foreach (Element newElement in modifiedElements)
        {
          bool addToList = true;
          foreach (Element currentElement in originalElements)
          {
            if (currentElement.Id == newElement.Id)
            {
              addToList = false;
            }
          }
          if (addToList)
          {
            originalElements.Add(newElement);
          }
        }

        // The selection was cleared before picking, so this highlights the elements picked in this
        // round.
        foreach (Element element2 in modifiedElements)
        {
          application.ActiveDocument.Selection.Add(element2);
        }

        window.Elements = originalElements;

        window.RefreshElementsSelection();

        DrawWindow(application, window, mipInstances);
      }
      else if (window.WindowResult == MatchInstanceParameterWindowResult.OK)
      {
        // The source is saved before any value is written, so its stored snapshot matches what the
        // window held at OK.
        MIPInstance.Save(window.MIPInstance, mipInstances);

        SetParameterValues(application, window.MIPInstance, window.SelectedInstancesDictionary);
      }
    }

    /// <summary>
    /// Finds the source element again by its stored id and writes nothing if it is gone. It first
    /// writes each Update-flagged parameter back to the source element itself, then compares every
    /// flagged source parameter with every target parameter of the same name. Only target
    /// parameters whose value differs and where neither side is read-only are copied. Each target
    /// element is fetched again by the target instance's ElementId.
    /// </summary>
    private static void SetParameterValues(Application application, MIPInstance baseInstance, Dictionary<MIPInstance, Element> mipInstances2)
    {
      ElementId id = new ElementId();
      id.Value = baseInstance.ElementId;
      Element element = application.ActiveDocument.get_Element(id);
      if (element == null)
      {
        return;
      }
      foreach (MIPParameter mipParameter in baseInstance.MIPParameters)
      {
        if (mipParameter.Update)
        {
          SetParameterFromMIPParameter(mipParameter, element);
        }
      }

      foreach (MIPInstance mipInstance in mipInstances2.Keys)
      {
        foreach (MIPParameter mipParameterSelectedInstance in baseInstance.MIPParameters)
        {
          foreach (MIPParameter mipParameter in mipInstance.MIPParameters)
          {
            // Example: source "Mark" = "A1" flagged for update and target "Mark" = "B2"; both are
            // writable and differ, so the target becomes "A1". Id is copied too because
            // ElementId-stored parameters are written from Id, not from the value text.
            if (mipParameterSelectedInstance.Update && mipParameterSelectedInstance.ParameterName == mipParameter.ParameterName && (mipParameterSelectedInstance.ParameterValue != mipParameter.ParameterValue) && !mipParameterSelectedInstance.ReadOnly && !mipParameter.ReadOnly)
            {
              mipParameter.ParameterValue = mipParameterSelectedInstance.ParameterValue;
              mipParameter.Id = mipParameterSelectedInstance.Id;
              ElementId elId = new ElementId();
              elId.Value = mipInstance.ElementId;
              Element element2 = application.ActiveDocument.get_Element(elId);
              SetParameterFromMIPParameter(mipParameter, element2);
            }
          }
        }
      }
    }

    /// <summary>
    /// Returns without writing when the element has no parameter with that name or the document
    /// reports it read-only. Conversions for particular names and types run first; if none applies,
    /// the value text is converted by storage type, and storage types not listed here are left
    /// unchanged.
    /// </summary>
    private static void SetParameterFromMIPParameter(MIPParameter mipParameter, Element element)
    {
      Parameter parameter = element.get_Parameter(mipParameter.ParameterName);
      if (parameter == null || parameter.IsReadOnly)
      {
        return;
      }

      if (!SetParameterFromMIPParameterDataType(mipParameter, parameter))
      {
        if (parameter.StorageType == StorageType.Double)
        {
          parameter.Set(Convert.ToDouble(mipParameter.ParameterValue));
        }
        else if (parameter.StorageType == StorageType.ElementId)
        {
          // The value text of an ElementId parameter holds the referenced element's name, so the
          // numeric Id field is what gets written.
          ElementId id = new ElementId();
          id.Value = Convert.ToInt32(mipParameter.Id);
          parameter.Set(id);
        }
        else if (parameter.StorageType == StorageType.Integer)
        {
          parameter.Set(Convert.ToInt32(mipParameter.ParameterValue));
        }
        else if (parameter.StorageType == StorageType.String)
        {
          parameter.Set(mipParameter.ParameterValue);
        }
      }

    }

    /// <summary>
    /// Returns true when it has written the parameter, so the caller skips the storage-type
    /// fallback. The checks run in order on exact strings, so the Yes/No type check wins over any
    /// name check below it. Enumerated parameters are turned from display names back into integers
    /// through MIPUtils, and text-like ones are set through SetValueString.
    /// </summary>
    private static bool SetParameterFromMIPParameterDataType(MIPParameter mipParameter, Parameter parameter)
    {
      if (mipParameter.ParameterType == "YesNo")
      {
        // true.ToString() is "True", the same text MIPParameter stores for a Yes/No value of 1, so
        // "True" writes 1 and any other text writes 0.
        if (mipParameter.ParameterValue == true.ToString())
        {
          parameter.Set(1);
        }
        else
        {
          parameter.Set(0);
        }
        return true;
      }
      if (mipParameter.ParameterName == "Structural Framing Type")
      {
        parameter.Set(MIPUtils.GetStructuralIdFromName(mipParameter.ParameterValue));
        return true;
      }
      if (mipParameter.ParameterName == "Stick Symbol for Truss Family")
      {
        parameter.Set(MIPUtils.GetStickSymbolIdFromName(mipParameter.ParameterValue));
        return true;
      }
      if (mipParameter.ParameterName == "Location Line")
      {
        parameter.Set(MIPUtils.GetLocationLineIdFromName(mipParameter.ParameterValue));
        return true;
      }
      if (mipParameter.ParameterType == "Text" || mipParameter.ParameterName == "Comments" || mipParameter.ParameterName == "Mark" || mipParameter.ParameterName == "Display Name" || mipParameter.ParameterName == "Widget//Widget Tag Text" || mipParameter.ParameterName == "Widget//Widget Tag Secondary Text" || mipParameter.ParameterName == "Widget//Widget View Title" || mipParameter.ParameterName == "Legend title" || mipParameter.ParameterName == "View//Title on Sheet" || mipParameter.ParameterName== "Profile Service Category")
      {
        parameter.SetValueString(mipParameter.ParameterValue);
        return true;
      }
      if (mipParameter.ParameterName == "Analytical Horizontal Alignment for Column")
      {
        parameter.Set(MIPUtils.GetHoriztonalJustificationIdFromName(mipParameter.ParameterValue));
        return true;
      }
      if (mipParameter.ParameterName == "Analytical Vertical Alignment for Column")
      {
        parameter.Set(MIPUtils.GetVerticalJustificationIdFromName(mipParameter.ParameterValue));
        return true;
      }
      if (mipParameter.ParameterName == "Analyze As")
      {
        parameter.Set(MIPUtils.GetAnalyzeAsIdFromName(mipParameter.ParameterValue));
        return true;
      }
      if (mipParameter.ParameterName == "I Release at Beginning" || mipParameter.ParameterName == "J Release at End" || mipParameter.ParameterName == "Start Release for Rigid Link/Release" || mipParameter.ParameterName == "End Release")
      {
        parameter.Set(MIPUtils.GetReleaseIdFromName(mipParameter.ParameterValue));
        return true;
      }
      if (mipParameter.ParameterName == "Rigid Link Added")
      {
        parameter.Set(MIPUtils.GetRigidLinkIdFormName(mipParameter.ParameterValue));
        return true;
      }
      if (mipParameter.ParameterName == "Lateral Justification (From Center Line)")
      {
        parameter.Set(MIPUtils.GetLaterJustificaitonIdFromName(mipParameter.ParameterValue));
        return true;
      }
      if (mipParameter.ParameterName == "Z Direction Justification")
      {
        parameter.Set(MIPUtils.GetZDirectionJustificationIdFromName(mipParameter.ParameterValue));
        return true;
      }
      if (mipParameter.ParameterName == "Web Family Layout Rule")
      {
        parameter.Set(MIPUtils.GetBearingChordIdFromName(mipParameter.ParameterValue));
        return true;
      }
      if (mipParameter.ParameterName == "Web Family Vertical Justification")
      {
        parameter.Set(MIPUtils.GetBearingVerticalJustificationIdFromName(mipParameter.ParameterValue));
        return true;
      }
      
      // Not a special case: the caller converts by storage type instead.
      return false;
    }

    #endregion Methods
  }

}
