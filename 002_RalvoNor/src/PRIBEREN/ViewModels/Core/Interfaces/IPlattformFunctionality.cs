using PRIBEREN.Model.Data.Objects;
using PRIBEREN.Model.Data.Units;
using NetBase.VMs;

namespace PRIBEREN.ViewModels.Core.Interfaces
{
	/// <summary>
	/// What the host platform does for an object editor's view model: material, item number and
	/// distance picks, hatch, layer and label settings, the definition's storage, favourites and
	/// templates, the dialog's info texts. The ACAD view models hold one (RalvoNor.GUI.AcadVMFunctionality).
	/// Written for this part: the first commit names it but holds it nowhere.
	/// </summary>
	public interface IPlattformFunctionality
	{
		CommandVM OwnerVM { get; set; }
		string SelectMaterial(string currentMaterial);
		string GetMaterialDisplayName(string mat);
		string SelectItemNumber(string currentItemNumber);
		Millimeter GetDistance(string prompt);
		void EditHatchSettingsWithoutDlg(LayerHatchType hatchType, bool isHatch2);
		LayerHatchType EditHatchSettings(bool isHatch2);
		void EditLayerSettingsWithoutDlg(LayerHatchType layerType);
		LayerHatchType EditLayerSettings();
		int EditLabelSettings();
		string GetObjLabelDisplayName();
		DefinitionObject ReadDataObject();
		DefinitionObject Restore();
		bool Save();
		bool SaveAs();
		DefinitionObject SelectObject();
		string ReadItemNumber(DefinitionObject dataObject);
		DefinitionObject RestoreFavorite();
		void SaveFavorite();
		DefinitionObject UseTemplate();
		void SaveTemplate();
		void DeleteTemplate();
		string DlgInfoText();
		string DlgInfoTextView();
	}
}
