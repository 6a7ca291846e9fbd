/*
 * Provides a Revit external command that works only in a family document: it stores the UI
 * application in a static field and shows a modal window, from which the static Execute overloads
 * are driven. Those overloads open each family file by path, run a list of ICommand objects on it
 * (each command inside its own transaction), then either save the file in place or save a renamed
 * copy into another folder, appending progress to one shared static log string. The transaction
 * field is shared, so every StartTransaction must be followed by EndTransaction or
 * RollBackTransaction before the next one starts. ProcessorPanel plugs the command into a host
 * ribbon: it builds the push button with its icons and enables or disables this assembly's buttons
 * as the license is activated or revoked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Media.Imaging;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BIMAssist;
using FamilyProcessor;
using FamilyProcessor.Commands;
using FamilyProcessor.Services;
using Document = Autodesk.Revit.DB.Document;

namespace FamilyProcessor
{
	/// <summary>
	/// Manual mode lets the static helpers below open and commit their own transactions on each
	/// processed document.
	/// </summary>
	[Transaction( TransactionMode.Manual )]
	public class ProcessorCommand : IExternalCommand
	{
		public ProcessorCommand()
		{
		}

		/// <summary>
		/// Set by Execute before the window opens; the static batch methods and the services read
		/// it, so they can only run after the command has started.
		/// </summary>
		public static UIApplication Application = null;
		/// <summary>
		/// A single shared slot: StartTransaction overwrites it, so transactions cannot be nested
		/// and each start needs its matching commit or rollback.
		/// </summary>
		private static Transaction _transaction = null;
		/// <summary>
		/// Text builds up across runs until ClearLog is called; "\n" marks a new file or command
		/// and "\r" closes a result line.
		/// </summary>
		private static string _log = string.Empty;
		public static string Log =>
			_log;

		public Result Execute( ExternalCommandData commandData, ref string message, ElementSet elements )
		{
			// The active document is checked first; in a project document the method returns
			// Cancelled and Application is left unset.
			if ( !commandData.Application.ActiveUIDocument.Document.IsFamilyDocument )
			{
				TaskDialog.Show( "Error", "Currently, function can work only under family document tabs!" );
				return Result.Cancelled;
			}
			Application = commandData.Application;
			MainWindow window = new MainWindow();
			// ShowDialog blocks until the window closes, so all processing started from the window
			// happens inside this Execute call.
			window.ShowDialog();
			return Result.Succeeded;
		}

		public static void StartTransaction( string transactionName, Document document )
		{
			_transaction = new Transaction( document, transactionName );
			_transaction.Start();
		}

		public static void EndTransaction()
		{
			_transaction.Commit();
			_transaction.Dispose();
		}

		public static void RollBackTransaction()
		{
			_transaction.RollBack();
			_transaction.Dispose();
		}

		/// <summary>
		/// Processes each path in place: it opens the file, runs the commands, saves over the
		/// original and closes it, unless it is the document already active in the UI, which stays
		/// open.
		/// </summary>
		public static void Execute( List<ICommand> commandsToExecute, List<string> documentsToProcess )
		{
			foreach ( var path in documentsToProcess )
			{
				var document = Application.Application.OpenDocumentFile( path );
				Execute( commandsToExecute, document );
				_log += "\n";
				document.Save();
				if ( !document.Equals( Application.ActiveUIDocument.Document ) )
					document.Close( false );
			}
		}
		/// <summary>
		/// Writes a copy of each file instead of saving the original. For example, newFolder
		/// "C:\Out", prefix "A_", suffix "_v2" and title "Door.rfa" give "C:\Out\A_Door_v2.rfa". An
		/// exception stops the remaining paths and is shown in a dialog.
		/// </summary>
		public static void Execute( List<ICommand> commandsToExecute, List<string> documentsToProcess, string newFolder, string prefix = "", string suffix = "" )
		{
			try
			{
				foreach ( var path in documentsToProcess )
				{
					var document = Application.Application.OpenDocumentFile( path );
					try
					{
						// GetFileNameWithoutExtension drops ".rfa" from the title so the extension
						// is not doubled.
						var newFileLocation = newFolder + @"\" + prefix + Path.GetFileNameWithoutExtension( document.Title ) + suffix + ".rfa";
						Execute( commandsToExecute, document );
						var newLocation = newFileLocation;
						document.SaveAs( newLocation );
						_log += "Document saved: " + newFileLocation + ".\r";
					}
					finally
					{
						// The finally block closes the opened document even when a command or
						// SaveAs throws; the active UI document is left open.
						if ( !document.Equals( Application.ActiveUIDocument.Document ) )
							document.Close( false );
					}
				}
			}
			catch ( Exception e )
			{
				TaskDialog.Show( "Error", e.Message );
			}
		}

		/// <summary>
		/// Runs the commands in list order on one document; errors inside a single command are
		/// logged by ExecuteCommand, so this catch shows a dialog only for errors that escape it.
		/// </summary>
		public static void Execute( List<ICommand> commandsToExecute, Document documentToProcess )
		{
			try
			{
				_log += "\nProcessing file: " + documentToProcess.PathName + " .\r";
				foreach ( var commandToExecute in commandsToExecute )
				{
					ExecuteCommand( commandToExecute, documentToProcess );
				}
			}
			catch ( Exception e )
			{
				TaskDialog.Show( "Error", e.Message );
			}
		}

		/// <summary>
		/// Each command gets its own transaction, so a failing command is rolled back alone and the
		/// next command still runs on the same document.
		/// </summary>
		private static void ExecuteCommand( ICommand command, Document document )
		{
			try
			{
				_log += "\n\t" + command.GetDescription();
				StartTransaction( "Command execution", document );
				command.Execute( document );
				EndTransaction();
				_log += "\t	  Command successfully executed.\r";
			}
			catch ( Exception e )
			{
				// Undoes whatever the failed command changed before the reason is logged.
				RollBackTransaction();
				_log += "\t Execution failed. Reason: " + e.Message + " .\r";
			}
		}

		/// <summary>
		/// Without this call the log keeps growing from one batch to the next.
		/// </summary>
		public static void ClearLog()
		{
			_log = string.Empty;
		}
	}

	[BAModule]
	public class ProcessorPanel : IBAModule
	{
		BAMain BaMain;
		/// <summary>
		/// Cache for the assembly folder, filled on the first read of AppPath.
		/// </summary>
		static string ASSEMBLY_PATH = null;

		public ProcessorPanel()
		{
		}

		public bool IsLicenseRequired
		{
			get
			{
				return true;
			}
		}

		public string ModuleName
		{
			get
			{
				return "Revit 패밀리 가공기3";
			}
		}

		public string ProductIdentifier =>
			"FamilyProcessor";

		/// <summary>
		/// Lazily works out the directory of the running assembly; the button icons are loaded from
		/// this folder.
		/// </summary>
		public static string AppPath
		{
			get
			{
				if ( ASSEMBLY_PATH == null )
				{
					ASSEMBLY_PATH = Path.GetDirectoryName( Assembly.GetExecutingAssembly().Location );
				}

				return ASSEMBLY_PATH;
			}
		}

		/// <summary>
		/// Re-enables every existing push button whose assembly is this DLL; if there is none, it
		/// adds a new button to the main menu that targets ProcessorCommand.
		/// </summary>
		public void ActivateLicense( Autodesk.Revit.UI.UIControlledApplication application, BAMain baMain )
		{
			BaMain = baMain;

			bool ribbonFound = false;
			foreach ( var item in BaMain.MainMenu.GetItems() )
			{
				if ( item.ItemType == RibbonItemType.PushButton )
				{
					if ( ( item as PushButton ).AssemblyName == Assembly.GetExecutingAssembly().Location )
					{
						ribbonFound = true;
						item.Enabled = true;
					}
				}
			}
			if ( !ribbonFound )
			{
				PushButtonData button = new PushButtonData( "패밀리 가공기3", "전체 패밀리 폴더 가공", Assembly.GetExecutingAssembly().Location, "FamilyProcessor.ProcessorCommand" );
				BaMain.MainMenu.AddItem( button );
			}
		}

		public ButtonData GetApplicationButton()
		{
			string assemlyPath = Assembly.GetExecutingAssembly().Location;
			PushButtonData pushButton = new PushButtonData( "패밀리 가공기3", "패밀리 가공기3", assemlyPath, typeof( ProcessorCommand ).FullName );

			// Icons are read from absolute file URIs next to the DLL, using the path from AppPath.
			pushButton.LargeImage = new BitmapImage( new Uri( Path.Combine( AppPath, "FamilyProcessor_3.png" ), UriKind.Absolute ) );
			pushButton.Image = new BitmapImage( new Uri( Path.Combine( AppPath, "FamilyProcessor_3-16.png" ), UriKind.Absolute ) );
			pushButton.ToolTip = "전체 패밀리 폴더에서 자동으로 한번에 가공 합니다.";
			return pushButton;
		}

		public void OnStartup( Autodesk.Revit.UI.UIControlledApplication application, BAMain baMain )
		{
			BaMain = baMain;
		}

		/// <summary>
		/// Disables the same buttons that ActivateLicense enables, but leaves them in the menu;
		/// BaMain must already be set by OnStartup or ActivateLicense.
		/// </summary>
		public void RevokeLicense()
		{
			foreach ( var item in BaMain.MainMenu.GetItems() )
			{
				if ( item.ItemType == RibbonItemType.PushButton )
				{
					if ( ( item as PushButton ).AssemblyName == Assembly.GetExecutingAssembly().Location )
						item.Enabled = false;
				}
			}
		}

		/// <summary>
		/// Encodes the bitmap as BMP into a memory stream for a WPF BitmapImage.
		/// </summary>
		private BitmapImage BitmapToImageSource( Bitmap bitmap )
		{
			var ms = new MemoryStream();
			bitmap.Save( ms, System.Drawing.Imaging.ImageFormat.Bmp );

			var image = new BitmapImage();

			image.BeginInit();

			// The stream must be rewound after Save, otherwise decoding would start at the end of
			// the written data.
			ms.Seek( 00, SeekOrigin.Begin );
			image.StreamSource = ms;
			image.EndInit();

			return image;
		}
	}
}
