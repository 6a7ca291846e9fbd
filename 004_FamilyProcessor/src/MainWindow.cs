/*
 * Hosts a ribbon-driven editor that builds a queue of family-processing commands (parameter,
 * material and OmniClass actions) and shows them in a log view. Each ribbon button opens an
 * editing view in the right-hand panel. The view is given the commands already held by
 * ActionsService and the definitions or materials not yet queued. Its SaveActions event hands the
 * edited commands back to ActionsService, refreshes the log and brings the ACTIONSHEET tab
 * forward, while Cancel simply returns to the log. The queue can also be written to a text file as
 * one XML-serialized command per line and read back, with shared-parameter definitions re-resolved
 * on load.
 */
using System;
using System.Windows.Forms;
using Form = System.Windows.Forms.Form;
using Panel = System.Windows.Forms.Panel;
using FamilyProcessor.Forms;
using FamilyProcessor.Services;
using System.Collections.Generic;
using FamilyProcessor.Forms.SaveAndShareForms;
using FamilyProcessor.Commands;
using System.Linq;
using Autodesk.Revit.DB;
using FamilyProcessor.Forms.ParameterManager;
using FamilyProcessor.Forms.MaterialManager;
using FamilyProcessor.Forms.SharedParameterFile;
using System.ComponentModel;
using System.Xml;
using System.IO;
using System.Xml.Serialization;
using System.Text;

namespace FamilyProcessor
{
    /// <summary>
    /// Main window and IHost implementation: child views call back into it through the public
    /// Switch, GoTo and Update members to change the displayed view or push commands into the
    /// shared ActionsService.
    /// </summary>
    public class MainWindow : Form, IHost
    {
        /// <summary>
        /// The view currently filling mainPanel; it is replaced only through SwitchRightView, which
        /// also decides whether the old view is disposed.
        /// </summary>
        private View _rightView;
        public View RightView => _rightView;
        private void SetRightView(View e)
        {
            this._rightView = e;
        }

        /// <summary>
        /// Docked to the left of mainPanel and replaced through SwitchLeftView, which always
        /// disposes the previous one.
        /// </summary>
        private View _leftView;
        public View LeftView => _leftView;
        private void SetLeftView(View e)
        {
            this._leftView = e;
        }

        /// <summary>
        /// Holds the button currently highlighted by SetActiveButton, so the next call can restore
        /// its default colours.
        /// </summary>
        private Button _activeButton;

        public Button ActiveButton
        {
            get => _activeButton;
            set => _activeButton = value;
        }

        /// <summary>
        /// Not set in the constructor; the form's Load handler copies it from ActionsService, so
        /// the forms that receive it are only opened after Load has run.
        /// </summary>
        private SharedParametersService _sharedParameterService;
        private IContainer components;
        private Ribbon ribbon1;
        private RibbonTab bimAssist;
        private RibbonPanel processor;
        private RibbonPanel options;
        private Panel mainPanel;
        private OpenFileDialog openFileDialog;
        private SaveFileDialog saveFileDialog;
        private RibbonTab parameterManagement;
        private RibbonTab addProject;
        private RibbonTab materialManagement;
        private RibbonPanel parameters;
        private RibbonPanel materials;
        private RibbonPanel sharedParameters;
        private RibbonTab sharedParameterFile;
        private RibbonPanel omniClass;
        private RibbonButton batch;
        /// <summary>
        /// The single LogForm created at start-up and reused for the whole session; SwitchRightView
        /// never disposes it, which keeps it valid across view switches.
        /// </summary>
        private LogForm formView;
        /// <summary>
        /// Owns every queued command and the parameter and material sub-services. It is assigned
        /// last in the constructor, and the button delegates only read it when they are clicked.
        /// </summary>
        private ActionsService ActionsService;

        /// <summary>
        /// InitializeComponent must run first because the later steps add items to the ribbon
        /// panels it creates. InitializeSharedParameters then builds the buttons and shows formView
        /// before ActionsService exists.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
            InitializeSharedParameters();
            InitializeRibbonBars();
            ActionsService = new ActionsService();
        }

        private void InitializeRibbonBars()
        {
            Theme.ColorTable = new RevitRibbonSkin();
            ribbon1.Refresh();

            this.Refresh();
        }

        /// <summary>
        /// Creates the log view and makes it the first right view. It then fills every ribbon panel
        /// with buttons and wires each Click to a handler that opens an editing view or runs a file
        /// action.
        /// </summary>
        private void InitializeSharedParameters()
        {
            formView = new LogForm(this);

            //set initial view to formView
            SwitchRightView(formView);

            //style ribbons
            ribbon1.Dock = DockStyle.Top;

            //create project
            RibbonButton create_project = new RibbonButton("Create Project File");
            create_project.Image = ImageResources.GetBitmap36();
            create_project.Click += new System.EventHandler(this.OpenSharedParameterForm);

            //add project
            RibbonButton add_project = new RibbonButton("Add Project File");
            add_project.Image = ImageResources.GetBitmap27();
            add_project.Click += new System.EventHandler(this.OpenCreateSharedParameterForm);

            //merge project
            RibbonButton merge_project = new RibbonButton("Merge Project Files");
            merge_project.Image = ImageResources.GetBitmap40();
            merge_project.Click += new System.EventHandler(this.OpenMergeFileForm);

            parameters.Items.Add(create_project);
            parameters.Items.Add(add_project);
            parameters.Items.Add(merge_project);

            //multiple families
            RibbonCheckBox singleFam = new RibbonCheckBox();
            singleFam.Style = RibbonCheckBox.CheckBoxStyle.RadioButton;
            singleFam.Text = "Single";
            // Both check boxes share the same CheckedGroup string, so the ribbon treats them as
            // one radio group and checking one unchecks the other.
            singleFam.CheckedGroup = "redundant";
            singleFam.Checked = true;
            // The Single/Multiple choice is stored nowhere else: it lives only in batch.Enabled,
            // which MultipleFamiliesChecked reads back.
            singleFam.CheckBoxCheckChanged += delegate (object e, EventArgs args)
            {
                batch.Enabled = false;
            };

            RibbonCheckBox multipleFam = new RibbonCheckBox();
            multipleFam.Style = RibbonCheckBox.CheckBoxStyle.RadioButton;
            multipleFam.Text = "Multiple";
            multipleFam.CheckedGroup = "redundant";
            multipleFam.CheckBoxCheckChanged += delegate (object e, EventArgs args)
            {
                batch.Enabled = true;
            };

            options.Items.Add(singleFam);
            options.Items.Add(multipleFam);

            //save
            batch = new RibbonButton();
            batch.Image = ImageResources.GetBitmap48();
            batch.Text = "Save Actions Batch";
            batch.Click += new EventHandler(this.OpenSaveAndShareForm);
            batch.Enabled = false;
            options.Items.Add(batch);

            //load actions
            RibbonButton loadActions = new RibbonButton("Load Actions");
            loadActions.Image = ImageResources.GetBitmap06();
            loadActions.Click += new EventHandler(this.LoadFileToClassList);

            RibbonButton saveAction = new RibbonButton("Save Actions");
            saveAction.Image = ImageResources.GetBitmap09();
            saveAction.Click += new EventHandler(this.SaveClassesToSavedActionsFile);

            RibbonButton applyActions = new RibbonButton("Apply Actions");
            applyActions.Image = ImageResources.GetBitmap03();
            applyActions.Click += new EventHandler(this.ApplyActions);

            processor.Items.Add(saveAction);
            processor.Items.Add(loadActions);
            processor.Items.Add(applyActions);

            //OmniClass
            RibbonButton setOmni = new RibbonButton("Set OmniClass Code");
            setOmni.Image = ImageResources.GetBitmap42();
            setOmni.Click += delegate (object e, EventArgs args)
            {
                // The manager is seeded with the OmniClass value already held by ActionsService,
                // so reopening it shows the earlier choice.
                OmniClassManager form = new OmniClassManager(ActionsService.GetOmniClass());
                form.Cancel += new EventHandler(this.ReturnToFormView);
                form.SaveActions += new EventHandler(this.SaveSetOmniClassCommand);
                SwitchRightView(form);
            };

            omniClass.Items.Add(setOmni);

            InitializeButtons();
            InitializeParameterMaterialFunctionality();
        }

        /// <summary>
        /// The sender is the OmniClassManager that raised SaveActions; its result replaces the
        /// stored OmniClass action before the log is rebuilt.
        /// </summary>
        private void SaveSetOmniClassCommand(object e, EventArgs args)
        {
            var form = ((OmniClassManager)e);
            var command = form.GetActions();
            ActionsService.AssignOmniClass(command);

            UpdateLog();
            ribbon1.ActiveTab = bimAssist;
        }
        /// <summary>
        /// Opens modally with an empty command list; after the dialog closes, the files it selected
        /// are handed to the log view as the target list.
        /// </summary>
        private void OpenSaveAndShareForm(object e, EventArgs args)
        {
            SaveAndShareForm form = new SaveAndShareForm(new List<ICommand>());
            form.ShowDialog();
            formView.SetFileList(form.SelectedFiles);
        }

        /// <summary>
        /// Builds the Shared Parameters panel. The editing forms it opens are given the currently
        /// queued commands by ref, together with the family parameters those commands do not
        /// already cover.
        /// </summary>
        private void InitializeButtons()
        {
            //creating buttons
            RibbonButton deleteParameters = new RibbonButton("Delete Parameters");
            deleteParameters.Image = ImageResources.GetBitmap30();
            deleteParameters.Click += new EventHandler(this.OpenDeleteParametersForm);

            RibbonButton addParameters = new RibbonButton("Add Parameters");
            addParameters.Image = ImageResources.GetBitmap15();
            addParameters.Click += delegate (object e, EventArgs args)
            {
                // Parameters already queued for adding are dropped by name, and built-in
                // parameters are dropped too. For example, a family with parameters A, B and
                // Width, where A is already queued and Width is built in, offers only B.
                var addCommands = ActionsService.ParameterActionService.GetAddParameters();
                AddParameterForm form = new AddParameterForm(ActionsService.ParameterActionService.GetAllFamilyParameters().
                    Where(x => !addCommands.Any(y => y.ParameterName == x.Name)).
                    Where(definition =>
                    {
                        // The cast assumes every family parameter definition is an
                        // InternalDefinition; a value other than INVALID marks a Revit built-in
                        // parameter.
                        return ((InternalDefinition)definition).BuiltInParameter == BuiltInParameter.INVALID;
                    }).ToList(),
                    ref addCommands);
                form.Cancel += new EventHandler(this.ReturnToFormView);
                form.SaveActions += new EventHandler(SaveAddParametersCommands);
                SwitchRightView(form);
            };

            RibbonButton changeParameters = new RibbonButton("Change Parameters");
            changeParameters.Image = ImageResources.GetBitmap24();
            changeParameters.Click += delegate (object e, EventArgs args)
            {
                // Unlike add, replace and delete, this list keeps built-in parameters; only names
                // already in a change command are removed.
                var changeParameterCommands = ActionsService.ParameterActionService.GetChangeCommands();
                ChangeParametersForm form = new ChangeParametersForm(ActionsService.ParameterActionService.GetAllFamilyParameters().
                    Where(definition =>
                    {
                        return !changeParameterCommands.Any(x => x.ParameterName == definition.Name);
                    }).ToList(), _sharedParameterService, ref changeParameterCommands);
                form.Cancel += new EventHandler(this.ReturnToFormView);
                form.SaveActions += new EventHandler(this.SaveParameterChanges);
                SwitchRightView(form);
            };

            RibbonButton replaceParameters = new RibbonButton("Replace Parameters");
            replaceParameters.Image = ImageResources.GetBitmap45();
            replaceParameters.Click += new System.EventHandler(this.OpenReplaceParameterForm);

            RibbonButton addSharedParameters = new RibbonButton("Add Shared Parameters");
            addSharedParameters.Image = ImageResources.GetBitmap18();
            addSharedParameters.Click += delegate (object e, EventArgs args)
            {
                var addSharedCommands = ActionsService.ParameterActionService.GetAddSharedParameters();
                // Receives no family parameter list, only the shared-parameter service and the
                // pending add-shared commands.
                AddSharedParametersForm form = new AddSharedParametersForm(_sharedParameterService, ref addSharedCommands);
                form.Cancel += new EventHandler(this.ReturnToFormView);
                form.SaveActions += new EventHandler(SaveAddSharedParameters);
                SwitchRightView(form);
            };

            sharedParameters.Items.Add(deleteParameters);
            sharedParameters.Items.Add(addParameters);
            sharedParameters.Items.Add(addSharedParameters);
            sharedParameters.Items.Add(replaceParameters);
            sharedParameters.Items.Add(changeParameters);
        }

        /// <summary>
        /// Each Save handler follows the same order: read the commands from the sending form,
        /// overwrite that category in the sub-service, rebuild the log, then activate the
        /// ACTIONSHEET tab.
        /// </summary>
        private void SaveAddParametersCommands(object e, EventArgs args)
        {
            BindingList<IAddCommand> addCommands = ((AddParameterForm)e).GetCommandsToAdd();
            ActionsService.ParameterActionService.SetAddCommands(addCommands);

            UpdateLog();
            ribbon1.ActiveTab = bimAssist;
        }

        private void SaveAddSharedParameters(object e, EventArgs args)
        {
            var form = ((AddSharedParametersForm)e);
            var addSharedCommands = form.GetPendingCommands();
            ActionsService.ParameterActionService.SetAddSharedCommands(addSharedCommands);

            UpdateLog();
            ribbon1.ActiveTab = bimAssist;
        }

        private void OpenReplaceParameterForm(object e, EventArgs args)
        {
            var replaceParameterCommands = ActionsService.ParameterActionService.GetReplaceCommands();
            // Offers only non-built-in parameters that are not yet the source of a replace
            // command.
            ReplaceParametersForm form = new ReplaceParametersForm(ActionsService.ParameterActionService.GetAllFamilyParameters().
                Where(definition =>
                {
                    return !replaceParameterCommands.Any(x => x.ParameterName == definition.Name);
                }).Where(definition => ((InternalDefinition)definition).BuiltInParameter == BuiltInParameter.INVALID).ToList(), _sharedParameterService, ref replaceParameterCommands);

            form.SaveActions += this.SaveParameterReplacements;
            form.Cancel += this.ReturnToFormView;

            SwitchRightView(form);
        }

        private void SaveParameterReplacements(object e, EventArgs args)
        {
            var parameterReplacements = ((ReplaceParametersForm)e).GetCommands();
            ActionsService.ParameterActionService.SetReplaceCommands(parameterReplacements);

            UpdateLog();
            ribbon1.ActiveTab = bimAssist;
        }

        private void SaveParameterChanges(object e, EventArgs args)
        {
            var changeParameters = ((ChangeParametersForm)e).GetCommands();
            ActionsService.ParameterActionService.SetChangeCommands(changeParameters);

            UpdateLog();
            ribbon1.ActiveTab = bimAssist;
        }

        private void OpenDeleteParametersForm(object e, EventArgs args)
        {
            var deleteParameterCommands = ActionsService.ParameterActionService.GetDeleteCommands();
            // Delete commands whose Parameter is null are ignored by the filter, so they never
            // hide a family parameter from the list.
            DeleteParametersForm form = new DeleteParametersForm(ActionsService.ParameterActionService.GetAllFamilyParameters().
                Where(definition => !deleteParameterCommands.Any(x => x.Parameter != null && x.Parameter.Name == definition.Name)).
                Where(definition => ((InternalDefinition)definition).BuiltInParameter == BuiltInParameter.INVALID).ToList(), _sharedParameterService, ref deleteParameterCommands);
            form.Cancel += new EventHandler(this.ReturnToFormView);
            form.SaveActions += new EventHandler(SaveParameterDeletesCommands);
            SwitchRightView(form);
        }

        private void SaveParameterDeletesCommands(object e, EventArgs args)
        {
            List<DeleteParameterCommand> deleteCommands = ((DeleteParametersForm)e).GetDeleteCommands();
            ActionsService.ParameterActionService.SetDeleteCommands(deleteCommands);

            UpdateLog();
            ribbon1.ActiveTab = bimAssist;
        }

        private void InitializeParameterMaterialFunctionality()
        {
            RibbonButton deleteMaterials = new RibbonButton("Delete Materials");
            deleteMaterials.Image = ImageResources.GetBitmap33();
            deleteMaterials.Click += delegate (object e, EventArgs args)
            {
                // Materials already marked for deletion are left out. The null-conditional means a
                // command with no Material never matches a real material's name.
                List<DeleteMaterialCommand> deleteCommands = ActionsService.MaterialActionService.GetDeleteCommands();

                var materials = ActionsService.MaterialActionService.GetMaterials().Where(material =>
                {
                    return !deleteCommands.Any(x => x.Material?.Name == material.Name);
                }).ToList();
                DeleteMaterialsForm form = new DeleteMaterialsForm(materials, deleteCommands);
                form.Cancel += new EventHandler(this.ReturnToFormView);
                form.SaveActions += new EventHandler(this.SaveMaterialsToDelete);
                SwitchRightView(form);
            };

            RibbonButton addMaterials = new RibbonButton("Add Materials");
            addMaterials.Image = ImageResources.GetBitmap12();
            addMaterials.Click += delegate (object e, EventArgs args)
            {
                var materialActions = ActionsService.MaterialActionService;
                var addMaterialCommands = materialActions.GetAddCommands();
                // The form receives the same pending add list the service holds, plus the
                // materials not yet named in it.
                AddMaterialForm form = new AddMaterialForm(materialActions.GetMaterials().Where(material =>
                {
                    return !addMaterialCommands.Any(x => x.MaterialName == material.Name);
                }).ToList(), addMaterialCommands);
                form.Cancel += new EventHandler(ReturnToFormView);
                form.SaveActions += new EventHandler(SaveAddMaterialsCommands);
                SwitchRightView(form);
            };

            RibbonButton changeMaterials = new RibbonButton("Change Materials");
            changeMaterials.Image = ImageResources.GetBitmap21();
            changeMaterials.Click += delegate (object e, EventArgs args)
            {
                MaterialActionService materialActions = ActionsService.MaterialActionService;
                BindingList<ChangeMaterialCommand> changeMaterialCommands = materialActions.GetChangeMaterialCommands();
                // Materials already named in a change command are excluded, so each material can
                // appear in at most one pending change through this form.
                ChangeMaterialForm form = new ChangeMaterialForm(materialActions.GetMaterials().Where(material =>
                {
                    return !changeMaterialCommands.Any(x => x.MaterialName == material.Name);
                }).ToList(), changeMaterialCommands);
                form.Cancel += new EventHandler(this.ReturnToFormView);
                form.SaveActions += new EventHandler(SaveChangedMaterialsCommands);
                SwitchRightView(form);
            };

            materials.Items.Add(deleteMaterials);
            materials.Items.Add(addMaterials);
            materials.Items.Add(changeMaterials);
        }

        private void SaveChangedMaterialsCommands(object e, EventArgs args)
        {
            BindingList<ChangeMaterialCommand> changeMaterialCommands = ((ChangeMaterialForm)e).GetPendingChanges();
            ActionsService.MaterialActionService.SetChangeCommands(changeMaterialCommands);

            UpdateLog();
            ribbon1.ActiveTab = bimAssist;
        }

        private void SaveAddMaterialsCommands(object e, EventArgs args)
        {
            BindingList<AddMaterialCommand> materialsToAdd = ((AddMaterialForm)e).GetActions();
            ActionsService.MaterialActionService.SetAddCommands(materialsToAdd);

            UpdateLog();
            ribbon1.ActiveTab = bimAssist;
        }

        private void SaveMaterialsToDelete(object e, EventArgs args)
        {
            List<DeleteMaterialCommand> materialsToDelete = ((DeleteMaterialsForm)e).GetActions();
            ActionsService.MaterialActionService.SetDeleteCommands(materialsToDelete);

            UpdateLog();
            ribbon1.ActiveTab = bimAssist;
        }

        /// <summary>
        /// RefreshCommands runs before GetCommands, so the log shows the list as rebuilt from the
        /// sub-services; the log is then made the visible right view.
        /// </summary>
        private void UpdateLog()
        {
            ActionsService.RefreshCommands();
            formView.SetActions(ActionsService.GetCommands());
            SwitchRightView(formView);
        }

        /// <summary>
        /// Wired to every editing form's Cancel event; nothing is written back, so pending edits in
        /// that form are discarded when SwitchRightView disposes it.
        /// </summary>
        private void ReturnToFormView(object e, EventArgs args)
        {
            SwitchRightView(formView);
        }

        private void ApplyActions(object e, EventArgs args)
        {
            // Distributes the queued commands again, followed by a refresh of the log.
            var commands = ActionsService.GetCommands();
            ActionsService.DistributeCommands(commands);
            UpdateLog();
            // Selecting the ACTIONSHEET tab may fire its ActiveChanged handler, which calls
            // UpdateLog once more.
            ribbon1.ActiveTab = bimAssist;
        }

        /// <summary>
        /// Reads a file written by SaveClassesToSavedActionsFile, rebuilds one command per line and
        /// hands the whole list to ActionsService in one call. Any failure on any line aborts the
        /// load with nothing distributed.
        /// </summary>
        private void LoadFileToClassList(object e, EventArgs args)
        {
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                var csvFormattedList = File.ReadAllLines(openFileDialog.FileName);
                var commands = new List<ICommand>();

                foreach (var line in csvFormattedList)
                {

                    // The class name comes from the root element tag. For example, a line starting
                    // "<AddParameterCommand xmlns:..." splits to "<AddParameterCommand", which
                    // becomes ".AddParameterCommand" and then
                    // "FamilyProcessor.Commands.AddParameterCommand".
                    string classNameLine = line.Split(' ')[0].Replace('<', '.');
                    ICommand command;
                    try
                    {
                        // An unknown class name makes Type.GetType return null and the serializer
                        // constructor throw, which lands in the catch below.
                        XmlSerializer serializer = new XmlSerializer(Type.GetType("FamilyProcessor.Commands" + classNameLine));

                        // The line is turned into UTF-16 bytes in a fresh stream so that each line
                        // is deserialized on its own.
                        command = (ICommand)serializer
                            .Deserialize(new MemoryStream(Encoding.Unicode.GetBytes(line ?? string.Empty)));
                    }
                    catch (Exception ex)
                    {
                        // Returning here drops every command already parsed from earlier lines, so
                        // a file with one bad line loads nothing.
                        MessageBox.Show("The actions file could not be read: " + ex.Message, "Load Actions",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // An add command that names a shared-parameter file only stores names, so its
                    // definition is looked up again in that file and attached to the command.
                    if(command is AddParameterCommand addParameter)
                    {
                        if (!string.IsNullOrEmpty(addParameter.SharedParameterFileName))
                        {
                            // The file is reloaded only when it differs from the one the service
                            // has open. The service then stays switched to it, so the rest of the
                            // window sees the last file a loaded command named.
                            if (addParameter.SharedParameterFileName != _sharedParameterService.GetFilename())
                            {
                                _sharedParameterService.SetFilePath(addParameter.SharedParameterFileName);
                                _sharedParameterService.LoadFile();
                            }

                            var sharedParameter = _sharedParameterService.GetSharedParameter(addParameter.ParameterName);
                            addParameter.Definition = sharedParameter;
                            addParameter.SetSharedParameter((ExternalDefinition)sharedParameter);
                        }
                    }
                    // Same re-resolution for replace commands, using SharedParameterName to find
                    // the replacement definition.
                    if (command is ReplaceParameterCommand replaceParameter && !string.IsNullOrEmpty(replaceParameter.SharedParameterFileName))
                    {
                        if (replaceParameter.SharedParameterFileName != _sharedParameterService.GetFilename())
                        {
                            _sharedParameterService.SetFilePath(replaceParameter.SharedParameterFileName);
                            _sharedParameterService.LoadFile();
                        }
                        replaceParameter.SharedParameter = _sharedParameterService.GetSharedParameter(replaceParameter.SharedParameterName);
                    }
                    commands.Add(command);
                }

               // The parsed commands are distributed only after every line has succeeded.
               ActionsService.DistributeCommands(commands);

                UpdateLog();

                ribbon1.ActiveTab = bimAssist;
            }
        }

        /// <summary>
        /// Writes every command from ActionsService to the chosen file, one XML document per line,
        /// in the format LoadFileToClassList reads back.
        /// </summary>
        private void SaveClassesToSavedActionsFile(object e, EventArgs args)
        {
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                List<ICommand> classInstances = ActionsService.GetCommands();
                string writeString = string.Empty;

                // No declaration, no indentation and untouched newlines keep each serialized
                // command on a single line, which the loader needs because it splits the file by
                // lines.
                var xws = new XmlWriterSettings();
                xws.OmitXmlDeclaration = true;
                xws.NewLineHandling = NewLineHandling.None;
                xws.Indent = false;

                foreach (ICommand command in classInstances)
                {
                    XmlSerializer serializer = new XmlSerializer(command.GetType());
                    StringWriter stringWriter = new StringWriter();
                    XmlWriter xmlWriter = XmlWriter.Create(stringWriter, xws);
                    serializer.Serialize(xmlWriter, command);
                    string writeToFile = stringWriter.ToString();
                    // Lines are joined with "\n"; an empty command list writes an empty file.
                    writeString += writeToFile + "\n";
                }

                File.WriteAllText(saveFileDialog.FileName, writeString);
            }
        }

        private void OpenMergeFileForm(object e, EventArgs args)
        {
            MergeSharedParameterForm form = new MergeSharedParameterForm(_sharedParameterService);
            SwitchRightView(form);
        }

        private void OpenCreateSharedParameterForm(object e, EventArgs args)
        {
            CreateSharedParameterForm form = new CreateSharedParameterForm(_sharedParameterService);
            SwitchRightView(form);
        }

        private void OpenSharedParameterForm(object e, EventArgs args)
        {
            SharedParameterForm form = new SharedParameterForm(_sharedParameterService);
            SwitchRightView(form);
        }

        public void GoToLogView()
        {
            LogForm form = formView;
            SwitchRightView(form);
            form.SetActions(ActionsService.GetCommands());
        }

        /// <summary>
        /// Removes the current right view from the panel and disposes it unless it is the shared
        /// log form. The new view is then docked to fill the panel and shown. Because every other
        /// view is disposed here, a form instance cannot be shown again after being replaced.
        /// </summary>
        public void SwitchRightView(View rightView)
        {
            mainPanel.Controls.Remove(RightView);
            if (RightView != null && RightView != formView)
            {
                RightView.Dispose();
            }
            SetRightView(rightView);
            RightView.Dock = DockStyle.Fill;
            // Setting the size matches the panel right away, before docking lays the view out.
            rightView.Size = mainPanel.Size;
            mainPanel.Controls.Add(RightView);
            RightView.Show();
        }

        /// <summary>
        /// Unlike SwitchRightView, there is no exception: any previous left view is always disposed
        /// before the new one is docked to the left edge.
        /// </summary>
        public void SwitchLeftView(View leftView)
        {
            mainPanel.Controls.Remove(LeftView);
            if (LeftView != null)
            {
                LeftView.Dispose();
            }
            SetLeftView(leftView);
            LeftView.Dock = DockStyle.Left;
            mainPanel.Controls.Add(LeftView);
            LeftView.Show();
        }

        /// <summary>
        /// Restores the previous button's default colours first, so only one button is highlighted
        /// at a time.
        /// </summary>
        public void SetActiveButton(Button buttonToActivate)
        {
            if (ActiveButton != null)
            {
                DeactivateButton(ActiveButton);
            }
            ActiveButton = buttonToActivate;
            ActiveButton.BackColor = System.Drawing.Color.DarkBlue;
            ActiveButton.ForeColor = System.Drawing.Color.White;
        }

        /// <summary>
        /// Resets a button to the system default colours.
        /// </summary>
        public void DeactivateButton(Button buttonToDeactivate)
        {
            buttonToDeactivate.BackColor = System.Drawing.SystemColors.ControlLight;
            buttonToDeactivate.ForeColor = System.Drawing.SystemColors.ControlText;
        }

        public void GoToMainView()
        {
        }

        /// <summary>
        /// True only while the Multiple radio option is checked, because the option handlers set
        /// batch.Enabled directly.
        /// </summary>
        public bool MultipleFamiliesChecked()
        {
            return batch.Enabled;
        }

        /// <summary>
        /// Passes commands to ActionsService without calling UpdateLog, so the log view stays
        /// unchanged until something else refreshes it.
        /// </summary>
        public void UpdateActions(List<ICommand> commands)
        {
            ActionsService.DistributeCommands(commands);
        }

        /// <summary>
        /// Disposes the designer component container when one exists, then lets the base form
        /// dispose the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the ribbon with five tabs, but hides three of them, so only ACTIONSHEET and
        /// Processing are visible. Activating ACTIONSHEET refreshes the log, and the Load handler
        /// fetches the shared-parameter service and opens that tab.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainWindow));
            this.ribbon1 = new System.Windows.Forms.Ribbon();
            this.bimAssist = new System.Windows.Forms.RibbonTab();
            this.processor = new System.Windows.Forms.RibbonPanel();
            this.options = new System.Windows.Forms.RibbonPanel();
            this.parameterManagement = new System.Windows.Forms.RibbonTab();
            this.parameters = new System.Windows.Forms.RibbonPanel();
            this.sharedParameterFile = new System.Windows.Forms.RibbonTab();
            this.materialManagement = new System.Windows.Forms.RibbonTab();
            this.materials = new System.Windows.Forms.RibbonPanel();
            this.sharedParameters = new System.Windows.Forms.RibbonPanel();
            this.omniClass = new System.Windows.Forms.RibbonPanel();
            this.addProject = new System.Windows.Forms.RibbonTab();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.SuspendLayout();
            // 
            // ribbon1
            // 
            this.ribbon1.BackColor = System.Drawing.SystemColors.Info;
            this.ribbon1.CaptionBarVisible = false;
            this.ribbon1.Location = new System.Drawing.Point(0, 0);
            this.ribbon1.Margin = new System.Windows.Forms.Padding(2);
            this.ribbon1.Minimized = false;
            this.ribbon1.Name = "ribbon1";
            // 
            // 
            // 
            this.ribbon1.OrbDropDown.BorderRoundness = 8;
            this.ribbon1.OrbDropDown.Enabled = false;
            this.ribbon1.OrbDropDown.Location = new System.Drawing.Point(0, 0);
            this.ribbon1.OrbDropDown.Name = "";
            this.ribbon1.OrbDropDown.TabIndex = 0;
            this.ribbon1.OrbDropDown.Visible = false;
            this.ribbon1.OrbImage = null;
            this.ribbon1.OrbStyle = System.Windows.Forms.RibbonOrbStyle.Office_2010;
            this.ribbon1.OrbVisible = false;
            // 
            // 
            // 
            this.ribbon1.QuickAcessToolbar.DropDownButtonVisible = false;
            this.ribbon1.QuickAcessToolbar.Enabled = false;
            this.ribbon1.QuickAcessToolbar.Visible = false;
            this.ribbon1.Size = new System.Drawing.Size(1004, 156);
            this.ribbon1.TabIndex = 0;
            this.ribbon1.Tabs.Add(this.bimAssist);
            this.ribbon1.Tabs.Add(this.parameterManagement);
            this.ribbon1.Tabs.Add(this.addProject);
            this.ribbon1.Tabs.Add(this.materialManagement);
            this.ribbon1.Tabs.Add(this.sharedParameterFile);
            this.ribbon1.TabsMargin = new System.Windows.Forms.Padding(12, 2, 20, 0);
            this.ribbon1.Text = "ribbon1";
            this.ribbon1.ThemeColor = System.Windows.Forms.RibbonTheme.Blue;
            // 
            // bimAssist
            // 
            this.bimAssist.Panels.Add(this.processor);
            this.bimAssist.Panels.Add(this.options);
            this.bimAssist.Text = "ACTIONSHEET";
            this.bimAssist.ActiveChanged += new System.EventHandler(delegate (object e, EventArgs args)
            {
                if (bimAssist.Active)
                {
                    UpdateLog();
                }
            });
            // 
            // processor
            // 
            this.processor.ButtonMoreEnabled = false;
            this.processor.ButtonMoreVisible = false;
            this.processor.Text = "Processing";
            // 
            // options
            // 
            this.options.ButtonMoreEnabled = false;
            this.options.ButtonMoreVisible = false;
            this.options.Text = "Options";
            // 
            // parameterManagement
            // 
            this.parameterManagement.Panels.Add(this.parameters);
            this.parameterManagement.Panels.Add(this.materials);
            this.parameterManagement.Panels.Add(this.sharedParameters);
            this.parameterManagement.Panels.Add(this.omniClass);
            this.parameterManagement.Text = "Processing";
            // 
            // parameters
            // 
            this.parameters.ButtonMoreEnabled = false;
            this.parameters.ButtonMoreVisible = false;
            this.parameters.Text = "Parameters";
            // 
            // materials
            // 
            this.materials.ButtonMoreEnabled = false;
            this.materials.ButtonMoreVisible = false;
            this.materials.Text = "Project Management";
            // 
            // sharedParameterFile
            // 
            this.sharedParameterFile.Text = "Omni Class";
            this.sharedParameterFile.Visible = false;
            // 
            // materialManagement
            // 
            this.materialManagement.Text = "Material Management";
            this.materialManagement.Visible = false;
            // 
            // sharedParameters
            // 
            this.sharedParameters.ButtonMoreEnabled = false;
            this.sharedParameters.ButtonMoreVisible = false;
            this.sharedParameters.Text = "Shared Parameters";
            // 
            // omniClass
            // 
            this.omniClass.ButtonMoreEnabled = false;
            this.omniClass.ButtonMoreVisible = false;
            this.omniClass.Text = "Omni Class";
            // 
            // addProject
            // 
            this.addProject.Text = "Project Management";
            this.addProject.Visible = false;
            // 
            // mainPanel
            // 
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(0, 156);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(1004, 455);
            this.mainPanel.TabIndex = 1;
            // 
            // MainWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1004, 611);
            this.Controls.Add(this.mainPanel);
            this.Controls.Add(this.ribbon1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(800, 650);
            this.Name = "MainWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "BIM ASSIST";
            this.Load += new System.EventHandler(delegate (object e, EventArgs args)
            {
                _sharedParameterService = ActionsService.GetSharedParameterService();
                ribbon1.ActiveTab = bimAssist;
            });
            this.ResumeLayout(false);
        }
    }
}
