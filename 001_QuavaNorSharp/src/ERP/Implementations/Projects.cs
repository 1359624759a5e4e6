/*
 * Converts a project tree into an ERPlus export tree of projects, groups, pieces, plates and
 * profiles, and writes a PNG preview per exported item number. The constructor builds the branch
 * for one project and, for a non-root project, wraps it in childless copies of its ancestors up to
 * the root. For each item, GenerateERPlusData chooses between the requester data
 * (ConvertToERPlusData) and the item's own geometry (CreateERPlusItems), and records each result
 * in ItemMap. MapItemErrors later uses that map to attach validation errors to their model items.
 * Preview PNGs are kept in the temp folder until RemovePreviewFiles or Dispose deletes them.
 */
using Cpl_Net;
using PRIBEREN.Model;
using PRIBEREN.Model.Data.Units;
using NetBase.VMs;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using QuavaNorSharp.Models.AthProject;
using static QuavaNorSharp.Models.AthProject.Model;
using NetBase.GdxFolder;
using System.Xml.Serialization;
using PRIBEREN.ERPSystems.Implementations;
using Solid = QuavaNorSharp.Models.AthProject.Solid;

namespace QuavaNorSharp.ERP.Implementations
{
  public class Projects : PRIBEREN.ERPSystems.Implementations.ERPlusData.PROJECTS, IDisposable
  {
    /// <summary>
    /// Links each generated ERPlus item back to the model item it came from. GenerateERPlusData
    /// fills it and MapItemErrors reads it. Dictionary.Add throws if a key is added twice.
    /// </summary>
    [XmlIgnore]
    private System.Collections.Generic.Dictionary<PRIBEREN.ERPSystems.Implementations.ERPlusData.Item, QuavaNorSharp.Models.AthProject.Item> ItemMap { get; set; } = new System.Collections.Generic.Dictionary<PRIBEREN.ERPSystems.Implementations.ERPlusData.Item, QuavaNorSharp.Models.AthProject.Item>();

    /// <summary>
    /// Full temp paths of the preview PNGs written so far. GetPreviewFile uses it as a cache and
    /// RemovePreviewFiles deletes every path in it.
    /// </summary>
    private System.Collections.Generic.List<string> _PreviewFiles = new System.Collections.Generic.List<string>();

    /// <summary>
    /// Builds the full subtree of the given project. If the project is not the root, it also
    /// rebuilds the chain of ancestors above it without their other children. Only the topmost node
    /// is added to Items.
    /// </summary>
    internal Projects(Project project, AthERPData.project additionalData)
    {
      PRIBEREN.ERPSystems.Implementations.ERPlusData.Project newERPProject = this.CreateERPlusProject(project, additionalData, true);
      PRIBEREN.ERPSystems.Implementations.ERPlusData.Project newERPNode = newERPProject;
      // A root project is added as it is. There are no ancestors to wrap it in.
      if ((bool) project.IsRoot)
      {
        this.Items.Add((PRIBEREN.ERPSystems.Implementations.ERPlusData.Node) newERPNode);
      }
      else
      {
        // Example: project C under B under root A. C is converted with its children, then B' is
        // created holding C, then A' holding B'. A is the root, so the loop stops and A' goes into
        // Items.
        Project parent = project;
        PRIBEREN.ERPSystems.Implementations.ERPlusData.Project newParent = newERPProject;
        do
        {
          parent = parent.Parent as Project;
          // Ancestors are created with withChildren false and no additional data, so siblings of
          // the chain are left out and each ancestor holds only the next link.
          PRIBEREN.ERPSystems.Implementations.ERPlusData.Project newChild = this.CreateERPlusProject(parent, (AthERPData.project) null, false);
          newChild.SubProjects.Add(newParent);
          newParent = newChild;
        }
        while (!(bool) parent.IsRoot);
        // newParent now holds the outermost wrapper, the copy of the root.
        newERPNode = newParent;
        this.Items.Add((PRIBEREN.ERPSystems.Implementations.ERPlusData.Node) newERPNode);
      }
    }

    public Projects()
    {
    }

    /// <summary>
    /// Converts one project into an ERPlus project with its trimmed name as label. It returns null
    /// for a null project. With withChildren false, the result is an empty shell used only as a
    /// wrapper.
    /// </summary>
    public PRIBEREN.ERPSystems.Implementations.ERPlusData.Project CreateERPlusProject(
      Project project,
      AthERPData.project additionalData,
      bool withChildren)
    {
      if (project == null)
        return (PRIBEREN.ERPSystems.Implementations.ERPlusData.Project) null;
      PRIBEREN.ERPSystems.Implementations.ERPlusData.Project erpProject = new PRIBEREN.ERPSystems.Implementations.ERPlusData.Project();
      ((PRIBEREN.ERPSystems.Implementations.ERPlusData.Element) erpProject).label = project.Name.Trim();
      // Subprojects and groups are kept only if they contain at least one Item somewhere below
      // them, so empty branches produce no ERPlus nodes. Direct items are converted into this
      // project node itself.
      if (withChildren)
      {
        foreach (TreeItem treeItem in project.Items)
        {
          if (treeItem is Node && (treeItem as Node).ContainsAny<Item>(true))
          {
            if (treeItem is Project)
              erpProject.SubProjects.Add(this.CreateERPlusProject(treeItem as Project, additionalData, true));
            else if (treeItem is Group)
              ((PRIBEREN.ERPSystems.Implementations.ERPlusData.Node) erpProject).Groups.Add(this.CreateERPlusGroup(treeItem as Group, additionalData));
          }
          else if (treeItem is Item)
            this.AddERPlusItems2Node((PRIBEREN.ERPSystems.Implementations.ERPlusData.Node) erpProject, treeItem as Item, additionalData);
        }
      }
      return erpProject;
    }

    /// <summary>
    /// Converts a group and its nested groups recursively. The group count becomes the ERPlus
    /// amount as a string. Unlike projects, groups are not filtered for emptiness.
    /// </summary>
    private PRIBEREN.ERPSystems.Implementations.ERPlusData.Group CreateERPlusGroup(Group athGroup, AthERPData.project additionalData)
    {
      if (athGroup == null)
        return (PRIBEREN.ERPSystems.Implementations.ERPlusData.Group) null;
      PRIBEREN.ERPSystems.Implementations.ERPlusData.Group group = new PRIBEREN.ERPSystems.Implementations.ERPlusData.Group();
      ((PRIBEREN.ERPSystems.Implementations.ERPlusData.Element) group).label = athGroup.Name.Trim();
      group.amount = athGroup.Count.ToString();
      foreach (TreeItem treeItem in athGroup.Items)
      {
        // Every child that is not a Group is treated as an item and converted into this group's
        // pieces, plates or profiles.
        if (treeItem is Group)
          ((PRIBEREN.ERPSystems.Implementations.ERPlusData.Node) group).Groups.Add(this.CreateERPlusGroup(treeItem as Group, additionalData));
        else
          this.AddERPlusItems2Node((PRIBEREN.ERPSystems.Implementations.ERPlusData.Node) group, treeItem as Item, additionalData);
      }
      return group;
    }

    /// <summary>
    /// Skips Solid items, then sorts the ERPlus items generated for one model item into the node's
    /// Pieces, Plates or Profiles list. Any other ERPlus item type throws.
    /// </summary>
    private void AddERPlusItems2Node(PRIBEREN.ERPSystems.Implementations.ERPlusData.Node Node, Item model, AthERPData.project additionalData)
    {
      if (model is Solid)
        return;
      System.Collections.Generic.List<PRIBEREN.ERPSystems.Implementations.ERPlusData.Item> erpItems = this.GenerateERPlusData(model, additionalData);
      foreach (PRIBEREN.ERPSystems.Implementations.ERPlusData.Item erpItem in erpItems)
      {
        if (erpItem is PRIBEREN.ERPSystems.Implementations.ERPlusData.Piece)
          Node.Pieces.Add(erpItem as PRIBEREN.ERPSystems.Implementations.ERPlusData.Piece);
        else if (erpItem is PRIBEREN.ERPSystems.Implementations.ERPlusData.Plate)
          Node.Plates.Add(erpItem as PRIBEREN.ERPSystems.Implementations.ERPlusData.Plate);
        else if (erpItem is PRIBEREN.ERPSystems.Implementations.ERPlusData.Profile)
          Node.Profiles.Add(erpItem as PRIBEREN.ERPSystems.Implementations.ERPlusData.Profile);
        else
          throw new Exception("AddERPlusItem2Node: Unknown item");
      }
    }

    /// <summary>
    /// Chooses the data source for one model item and registers every result in ItemMap so errors
    /// can be traced back.
    /// </summary>
    private System.Collections.Generic.List<PRIBEREN.ERPSystems.Implementations.ERPlusData.Item> GenerateERPlusData(Item model, AthERPData.project additionalData)
    {
      AthERPData.ItemBase erpItem = (AthERPData.ItemBase) null;
      // Without additional data, erpItem stays null. ConvertToERPlusData then returns an empty
      // list, so the branches below that use it produce nothing.
      if (additionalData != null)
        erpItem = AthERPRequester.GetItemByPosNumber(additionalData, model.PosNumber);
      System.Collections.Generic.List<PRIBEREN.ERPSystems.Implementations.ERPlusData.Item> erpData;
      // The preview is made before branching, so both conversion paths receive the same file name.
      string previewFile = this.GetPreviewFile(model);
      // The requester data is used for a Bar, for a NormBar with SolidBinding, for a Weld, or when
      // the requester entry is an assembly and the model has no item number. Every other case is
      // built from the model's own geometry.
      if (model is Bar || ((!(model is NormBar) ? 0 : (model.SolidBinding ? 1 : 0)) | (model is Weld ? 1 : 0)) != 0 || erpItem is AthERPData.assembly && string.IsNullOrWhiteSpace(model.ItemNumber))
        erpData = this.ConvertToERPlusData(erpItem, model.PosNumber, previewFile);
      else
        erpData = this.CreateERPlusItems(model, previewFile);
      foreach (PRIBEREN.ERPSystems.Implementations.ERPlusData.Item key in erpData)
        this.ItemMap.Add(key, model);
      return erpData;
    }

    /// <summary>
    /// Recursively turns one requester entry into ERPlus items. A non-null posNumber overrides the
    /// positions in the entry and is passed down to children. Recursive calls pass no previewFile,
    /// so nested items get no preview. Entry types not listed below yield an empty list.
    /// </summary>
    private System.Collections.Generic.List<PRIBEREN.ERPSystems.Implementations.ERPlusData.Item> ConvertToERPlusData(
      AthERPData.ItemBase athItemBase,
      string posNumber = null,
      string previewFile = null)
    {
      System.Collections.Generic.List<PRIBEREN.ERPSystems.Implementations.ERPlusData.Item> erpList = new System.Collections.Generic.List<PRIBEREN.ERPSystems.Implementations.ERPlusData.Item>();
      if (athItemBase == null)
        return erpList;
      // The position falls back to the entry's own position only when no posNumber is given.
      string pos = posNumber ?? athItemBase.position;
      string itemNumber = athItemBase.item;
      // An entry without a label uses its description instead.
      string label = athItemBase.label ?? athItemBase.description;
      switch (athItemBase)
      {
        // A bar produces nothing itself. It contributes the flattened results of its profiles and
        // pieces.
        case AthERPData.bar _:
          (athItemBase as AthERPData.bar).profiles.ForEach((Action<AthERPData.profile>) (o => erpList.AddRange((System.Collections.Generic.IEnumerable<PRIBEREN.ERPSystems.Implementations.ERPlusData.Item>) this.ConvertToERPlusData((AthERPData.ItemBase) o, posNumber))));
          (athItemBase as AthERPData.bar).pieces.ForEach((Action<AthERPData.piece>) (o => erpList.AddRange((System.Collections.Generic.IEnumerable<PRIBEREN.ERPSystems.Implementations.ERPlusData.Item>) this.ConvertToERPlusData((AthERPData.ItemBase) o, posNumber))));
          break;
        // A profile becomes one ERPlus profile per cut, each with count 1. It then adds its nested
        // sheets, items and pieces.
        case AthERPData.profile _:
          AthERPData.profile athProfile = athItemBase as AthERPData.profile;
          string material = athProfile.material;
          foreach (AthERPData.cut cut in athProfile.cuts)
          {
            // Each cut can carry its own position, used when no posNumber override is given.
            pos = posNumber ?? cut.position;
            double cutWeight = AthERPRequester.InputStringToDouble(cut.weight);
            double cutLength = AthERPRequester.InputStringToDouble(cut.length);

            PRIBEREN.ERPSystems.Implementations.ERPlusData.Profile profile = new PRIBEREN.ERPSystems.Implementations.ERPlusData.Profile();
            // When the unit is Inch or Foot, the cut length is converted through Inch to
            // millimetres, for example 10 becomes 254 mm. Otherwise the value is taken as
            // millimetres.
            if (Main.acadUnitGet() == lUnit.Inch || Main.acadUnitGet() == lUnit.Foot)
            {
              profile = ERPItemFactory.CreateERPlusProfile(1, Millimeter.Create(new double?(new Inch(cutLength).ToMillimeter().Value)), pos, itemNumber, label, previewFile, new Kilogramm(cutWeight), material);
            }
            else
            {
              profile = ERPItemFactory.CreateERPlusProfile(1, Millimeter.Create(new double?(cutLength)), pos, itemNumber, label, previewFile, new Kilogramm(cutWeight), material);
            }

            // Each cut pair from GetCuts becomes a machining on the profile. The second string is
            // parsed as an angle in degrees.
            AthERPRequester.GetCuts(cut).ForEach((Action<Tuple<string, string>>) (c => ERPItemFactory.AddBarCut(profile.Machinings, c.Item1, new Degree(AthERPRequester.InputStringToDouble(c.Item2)))));
            erpList.Add((PRIBEREN.ERPSystems.Implementations.ERPlusData.Item) profile);
          }
          athProfile.sheets.ForEach((Action<AthERPData.sheet>) (o => erpList.AddRange((System.Collections.Generic.IEnumerable<PRIBEREN.ERPSystems.Implementations.ERPlusData.Item>) this.ConvertToERPlusData((AthERPData.ItemBase) o, posNumber))));
          athProfile.items.ForEach((Action<AthERPData.item>) (o => erpList.AddRange((System.Collections.Generic.IEnumerable<PRIBEREN.ERPSystems.Implementations.ERPlusData.Item>) this.ConvertToERPlusData((AthERPData.ItemBase) o, posNumber))));
          athProfile.pieces.ForEach((Action<AthERPData.piece>) (o => erpList.AddRange((System.Collections.Generic.IEnumerable<PRIBEREN.ERPSystems.Implementations.ERPlusData.Item>) this.ConvertToERPlusData((AthERPData.ItemBase) o, posNumber))));
          break;
        // Pieces and pipes become piece entries counted in pieces, with their count and weight
        // parsed from strings.
        case AthERPData.piece _:
          AthERPData.piece athPiece = athItemBase as AthERPData.piece;
          double pieceCount = AthERPRequester.InputStringToDouble(athPiece.nbr);
          double pieceWeight = AthERPRequester.InputStringToDouble(athPiece.weight);
          ERPItemFactory.AddERPlusPiece(erpList, ERPlusData.PIECEUnit.piece, pieceCount, pos, itemNumber, label, previewFile, new Kilogramm(pieceWeight), athPiece.material, (IPart) null);
          break;
        case AthERPData.pipe _:
          AthERPData.pipe athPipe = athItemBase as AthERPData.pipe;
          double pipeCount = AthERPRequester.InputStringToDouble(athPipe.nbr);
          double pipeWeight = AthERPRequester.InputStringToDouble(athPipe.weight);
          string description = athPipe.description;
          // A pipe falls back to its description when the shared label is blank.
          string pipeLabel = string.IsNullOrWhiteSpace(label) ? description : label;
          ERPItemFactory.AddERPlusPiece(erpList, ERPlusData.PIECEUnit.piece, pipeCount, pos, itemNumber, pipeLabel, previewFile, new Kilogramm(pipeWeight), athPipe.material, (IPart) null);
          break;
        // A sheet becomes a plate with width, length, thickness, weight and area from the entry.
        // The area is taken directly as square metres.
        case AthERPData.sheet _:
          AthERPData.sheet sheet = athItemBase as AthERPData.sheet;
          int sheetCount = Convert.ToInt32(sheet.nbr);
          double length = AthERPRequester.InputStringToDouble(sheet.length);
          double width = AthERPRequester.InputStringToDouble(sheet.width);
          double thick = AthERPRequester.InputStringToDouble(sheet.thick);
          double sheetWeight = AthERPRequester.InputStringToDouble(sheet.weight);
          double area = AthERPRequester.InputStringToDouble(sheet.area);
          ERPItemFactory.AddERPlusPlate(erpList, sheetCount, Millimeter.Create(new double?(width)), Millimeter.Create(new double?(length)), Millimeter.Create(new double?(thick)), new Kilogramm(sheetWeight), Meter2.Create(new double?(area)), pos, itemNumber, label, previewFile, sheet.material);
          break;
        // An fsheet is exported as a profile by length, not as a plate.
        case AthERPData.fsheet _:
          AthERPData.fsheet fSheet = athItemBase as AthERPData.fsheet;
          double fsheetLength = AthERPRequester.InputStringToDouble(fSheet.length);
          int fsheetCount = Convert.ToInt32(fSheet.nbr);
          double fsheetWeight = AthERPRequester.InputStringToDouble(fSheet.weight);
          ERPItemFactory.AddERPlusProfile(erpList, fsheetCount, Millimeter.Create(new double?(fsheetLength)), pos, itemNumber, label, previewFile, new Kilogramm(fsheetWeight), fSheet.material);
          break;
        // Machining entries produce no ERPlus item.
        case AthERPData.machining _:
          break;
        case AthERPData.assembly _:
          // An assembly without an item number is flattened: only its child entries are exported,
          // under the same position override.
          if (string.IsNullOrWhiteSpace(itemNumber))
          {
            foreach (object child in (athItemBase as AthERPData.assembly).Items)
              erpList.AddRange((System.Collections.Generic.IEnumerable<PRIBEREN.ERPSystems.Implementations.ERPlusData.Item>) this.ConvertToERPlusData(child as AthERPData.ItemBase, posNumber));
            break;
          }
          // An assembly with an item number becomes a single piece without material, and its
          // children are not exported.
          AthERPData.assembly athAssembly = athItemBase as AthERPData.assembly;
          double assemblyCount = AthERPRequester.InputStringToDouble(athAssembly.nbr);
          double assemblyWeight = AthERPRequester.InputStringToDouble(athAssembly.weight);
          ERPItemFactory.AddERPlusPiece(erpList, ERPlusData.PIECEUnit.piece, assemblyCount, pos, itemNumber, label, previewFile, new Kilogramm(assemblyWeight), (string) null);
          break;
        // A panel is always exported as one plate. Its height is used as the plate length.
        case AthERPData.panel _:
          AthERPData.panel panel = athItemBase as AthERPData.panel;
          double panelHeight = AthERPRequester.InputStringToDouble(panel.height);
          double panelWidth = AthERPRequester.InputStringToDouble(panel.width);
          double panelThick = AthERPRequester.InputStringToDouble(panel.thick);
          double panelWeight = AthERPRequester.InputStringToDouble(panel.weight);
          double panelArea = AthERPRequester.InputStringToDouble(panel.area);
          ERPItemFactory.AddERPlusPlate(erpList, 1, Millimeter.Create(new double?(panelWidth)), Millimeter.Create(new double?(panelHeight)), Millimeter.Create(new double?(panelThick)), new Kilogramm(panelWeight), Meter2.Create(new double?(panelArea)), pos, itemNumber, label, previewFile);
          break;
        // Generic items are split by subtype into profiles or pieces measured in pieces, ml,
        // square metres or metres. A blank material becomes null.
        case AthERPData.item _:
          AthERPData.item athItem = athItemBase as AthERPData.item;
          double itemLength = AthERPRequester.InputStringToDouble(athItem.length);
          int itemCount = Convert.ToInt32(athItem.nbr);
          double itemWeight = AthERPRequester.InputStringToDouble(athItem.weight);
          double itemArea = AthERPRequester.InputStringToDouble(athItem.area);
          string itemMaterial = string.IsNullOrWhiteSpace(athItem.material) ? (string) null : athItem.material;
          // Any subtype not handled here throws, so a new subtype stops the export until it is
          // added.
          switch (athItem.subtype)
          {
            case AthERPData.ItemSubType.gasket:
              ERPItemFactory.AddERPlusProfile(erpList, itemCount, Millimeter.Create(new double?(itemLength)), pos, itemNumber, label, previewFile, new Kilogramm(itemWeight), itemMaterial);
              break;
            case AthERPData.ItemSubType.seal:
              string sealMaterial = itemMaterial ?? "SYSTEM";
              // Inside this case the condition is always true, so the key is "SILIKON". It is used
              // only when the material is "SYSTEM".
              string key = athItem.subtype == AthERPData.ItemSubType.seal ? "SILIKON" : "DM";
              double sealDensity = sealMaterial.Equals("SYSTEM") ? Main.matDensitySys(key) : Main.matDensity(sealMaterial);
              // The volume is weight divided by density, multiplied by 1,000,000. For example,
              // weight 2 with density 1000 gives 2000 ml.
              double sealVolume = itemWeight / sealDensity * 1000000.0;
              // One ml entry with the full volume is added per unit of the count, rather than a
              // single entry with the volume multiplied.
              for (int index = 0; index < itemCount; ++index)
                ERPItemFactory.AddERPlusPiece(erpList, ERPlusData.PIECEUnit.ml, sealVolume, pos, itemNumber, label, previewFile, new Kilogramm(itemWeight), itemMaterial);
              break;
            // Adds one square-metre entry per unit of the count, each with the item's area and
            // weight.
            case AthERPData.ItemSubType.insulation:
              for (int index = 0; index < itemCount; ++index)
                ERPItemFactory.AddERPlusPiece(erpList, ERPlusData.PIECEUnit.qmeter, itemArea, pos, itemNumber, label, previewFile, new Kilogramm(itemWeight), itemMaterial);
              break;
            // Membrane and sealtape are exported as one metre-based entry per unit of the count,
            // with the length scaled to metres.
            case AthERPData.ItemSubType.membrane:
            case AthERPData.ItemSubType.sealtape:
              double itemMeters = AthERPRequester.ScaleToOutputUnit(itemLength, lUnit.Meter);
              for (int index = 0; index < itemCount; ++index)
                ERPItemFactory.AddERPlusPiece(erpList, ERPlusData.PIECEUnit.meter, itemMeters, pos, itemNumber, label, previewFile, new Kilogramm(itemWeight), itemMaterial);
              break;
            // Welds are merged into a single entry. For example, length 500 and count 4 give 2000
            // before scaling to metres, and the weight is multiplied the same way.
            case AthERPData.ItemSubType.weld:
              double weldLength = itemLength * (double) itemCount;
              double weldWeight = itemWeight * (double) itemCount;
              double weldMeters = AthERPRequester.ScaleToOutputUnit(weldLength, lUnit.Meter);
              ERPItemFactory.AddERPlusPiece(erpList, ERPlusData.PIECEUnit.meter, weldMeters, pos, itemNumber, label, previewFile, new Kilogramm(weldWeight), itemMaterial);
              break;
            // A plain item keeps its count as a double parsed from the string, so fractional
            // amounts are kept.
            case AthERPData.ItemSubType.item:
              double itemAmount = AthERPRequester.InputStringToDouble(athItem.nbr);
              ERPItemFactory.AddERPlusPiece(erpList, ERPlusData.PIECEUnit.piece, itemAmount, pos, itemNumber, label, previewFile, new Kilogramm(itemWeight), itemMaterial);
              break;
            default:
              throw new Exception("ERPlus Export: Unknown item type!");
          }
          break;
      }
      return erpList;
    }

    /// <summary>
    /// Builds ERPlus items from the model item's own properties. Material goes through Main.matBez,
    /// and a blank result becomes null. The count is converted to an int and used either as the
    /// amount or as the number of repeated entries.
    /// </summary>
    private System.Collections.Generic.List<PRIBEREN.ERPSystems.Implementations.ERPlusData.Item> CreateERPlusItems(
      Item model,
      string previewFile = null)
    {
      System.Collections.Generic.List<PRIBEREN.ERPSystems.Implementations.ERPlusData.Item> erpList = new System.Collections.Generic.List<PRIBEREN.ERPSystems.Implementations.ERPlusData.Item>();
      string mat = Main.matBez(model.Material);
      string material = string.IsNullOrWhiteSpace(mat) ? (string) null : mat;
      string label = model.LabelShort.Trim();
      int amount = Convert.ToInt32(model.Count);
      string itemNumber = model.ItemNumber;
      switch (model)
      {
        // Bar, Weld and Solid return an empty list here. Bars and welds are exported from
        // requester data in GenerateERPlusData, and AddERPlusItems2Node skips solids.
        case Bar _:
          return erpList;
        // NormBar and FSheet become profiles with their length scaled to millimetres.
        case NormBar _:
          ERPItemFactory.AddERPlusProfile(erpList, amount, Millimeter.Create(new double?(AthERPRequester.ScaleToOutputUnit((model as NormBar).Length, lUnit.Millimeter))), model.PosNumber, itemNumber, label, previewFile, new Kilogramm(model.Weight), material);
          break;
        case FSheet _:
          ERPItemFactory.AddERPlusProfile(erpList, amount, Millimeter.Create(new double?(AthERPRequester.ScaleToOutputUnit((model as FSheet).Length, lUnit.Millimeter))), model.PosNumber, itemNumber, label, previewFile, new Kilogramm(model.Weight), material);
          break;
        // Sheet sizes are passed as millimetres unchanged. Only the area is converted from square
        // millimetres to square metres.
        case Sheet _:
          ERPItemFactory.AddERPlusPlate(erpList, amount, Millimeter.Create(new double?((model as Sheet).Width)), Millimeter.Create(new double?((model as Sheet).Length)), Millimeter.Create(new double?((model as Sheet).Thickness)), new Kilogramm((model as Sheet).Weight), Millimeter2.Create(new double?((model as Sheet).Area)).ToMeter2(), (model as Sheet).PosNumber, itemNumber, label, previewFile, material);
          break;
        // In Inch or Foot units, panel width, height and thickness are converted through Inch. The
        // area is converted from square millimetres only, in both branches.
        case Panel _:
          if (Main.acadUnitGet() == lUnit.Inch || Main.acadUnitGet() == lUnit.Foot)
          {
            ERPItemFactory.AddERPlusPlate(erpList, amount, Millimeter.Create(new double?(new Inch((model as Panel).Width).ToMillimeter().Value)), Millimeter.Create(new double?(new Inch((model as Panel).Height).ToMillimeter().Value)), Millimeter.Create(new double?(new Inch((model as Panel).Thickness).ToMillimeter().Value)), new Kilogramm((model as Panel).Weight), Millimeter2.Create(new double?((model as Panel).Area)).ToMeter2(), (model as Panel).PosNumber, itemNumber, label, previewFile, material);
            break;
          }
          ERPItemFactory.AddERPlusPlate(erpList, amount, Millimeter.Create(new double?((model as Panel).Width)), Millimeter.Create(new double?((model as Panel).Height)), Millimeter.Create(new double?((model as Panel).Thickness)), new Kilogramm((model as Panel).Weight), Millimeter2.Create(new double?((model as Panel).Area)).ToMeter2(), (model as Panel).PosNumber, itemNumber, label, previewFile, material);
          break;
        // Foil and Sealtape are handled as Linear. Each unit of the count adds one metre entry
        // with the full length and weight.
        case Foil _:
        case Sealtape _:
          Linear linear = model as Linear;
          double linearLength = AthERPRequester.ScaleToOutputUnit(linear.Length, lUnit.Meter);
          for (int index = 0; index < amount; ++index)
            ERPItemFactory.AddERPlusPiece(erpList, ERPlusData.PIECEUnit.meter, linearLength, linear.PosNumber, itemNumber, label, previewFile, new Kilogramm((model as Linear).Weight), material);
          break;
        // The seal volume from Requester.GetVolume is multiplied by 1,000,000 and added once per
        // unit of the count as an ml entry.
        case Seal _:
          double sealVolume = Requester.GetVolume(model) * 1000000.0;
          for (int index = 0; index < amount; ++index)
            ERPItemFactory.AddERPlusPiece(erpList, ERPlusData.PIECEUnit.ml, sealVolume, model.PosNumber, itemNumber, label, previewFile, new Kilogramm(model.Weight), material);
          break;
        case Insulation _:
          // The area is multiplied by 1E-06, so 2,500,000 becomes 2.5 per entry.
          double insulationArea = (model as Insulation).Area * 1E-06;
          for (int index = 0; index < amount; ++index)
            ERPItemFactory.AddERPlusPiece(erpList, ERPlusData.PIECEUnit.qmeter, insulationArea, model.PosNumber, itemNumber, label, previewFile, new Kilogramm(model.Weight), material);
          break;
        case Weld _:
          return erpList;
        // Drills become piece entries without weight or material.
        case Drill _:
          if (model == null)
            break;
          double drillCount = AthERPRequester.InputStringToDouble(amount.ToString());
          ERPItemFactory.AddERPlusPiece(erpList, ERPlusData.PIECEUnit.piece, drillCount, model.PosNumber, itemNumber, label, previewFile);
          break;
        case Solid _:
          return erpList;
        // Any other item type becomes a piece entry with its count, weight and material.
        default:
          if (model != null)
          {
            double pieceCount = AthERPRequester.InputStringToDouble(amount.ToString());
            ERPItemFactory.AddERPlusPiece(erpList, ERPlusData.PIECEUnit.piece, pieceCount, model.PosNumber, itemNumber, label, previewFile, new Kilogramm(model.Weight), material);
            break;
          }
          break;
      }
      return erpList;
    }

    /// <summary>
    /// Renders a 200×200 preview PNG into the temp folder and returns only the file name, not the
    /// full path. It returns null when the item has no item number or no preview could be made.
    /// </summary>
    private string GetPreviewFile(Item model)
    {
      if (model == null || string.IsNullOrWhiteSpace(model.ItemNumber))
        return (string) null;
      Cpl_Net.Color backcCol = new Cpl_Net.Color();
      backcCol.setOleColor(ColorTranslator.ToOle(DocumentSettingsVM.Instance.BackgroundColor));
      // The view value passed to GetPreview depends on whether the item is a Bgr, a Bar or another
      // type.
      byte flags = model is Bgr ? (byte) 5 : (model is Bar ? (byte) 21 : (byte) 10);
      PreviewOptions options = new PreviewOptions()
      {
        BackgroundColor = backcCol,
        Size = new Size(200, 200),
        View = (GdxView) flags
      };
      // Insulation, Planar, Seal and Panel items add their position to the file name, so items
      // sharing an item number but with different positions get separate files. All other types
      // share one file per item number.
      string fileName = model is Insulation || model is Planar || model is Seal || model is Panel ? string.Format("{0}_{1}.png", (object) model.ItemNumber, (object) model.PosNumber) : string.Format("{0}.png", (object) model.ItemNumber);
      // A file already written by this instance is reused without rendering again.
      if (this._PreviewFiles.Contains(Path.GetTempPath() + fileName))
        return fileName;
      Bitmap preview = model.GetPreview(options);
      if (preview != null)
      {
        // The full path is recorded so RemovePreviewFiles can delete it later. Callers receive
        // only the name and must look in the temp folder themselves.
        string filePath = Path.GetTempPath() + fileName;
        preview.Save(filePath, ImageFormat.Png);
        this._PreviewFiles.Add(filePath);
        return fileName;
      }
      return (string) null;
    }

    /// <summary>
    /// Deletes every preview written by this instance. Failed deletions are ignored, and the list
    /// is cleared either way, so later calls to GetPreviewFile render again.
    /// </summary>
    public void RemovePreviewFiles()
    {
      foreach (string previewFile in this._PreviewFiles)
      {
        try
        {
          File.Delete(previewFile);
        }
        catch
        {
        }
      }
      this._PreviewFiles.Clear();
    }

    /// <summary>
    /// Disposing deletes the previews, so the export must have read the PNGs before this instance
    /// is disposed.
    /// </summary>
    public void Dispose() => this.RemovePreviewFiles();

    /// <summary>
    /// Groups validation errors by the model item behind each ERPlus item, using ItemMap. Errors
    /// for items not in the map are dropped. Each entry pairs the item's label, or its position, or
    /// an empty string, with the error's status.
    /// </summary>
    internal Dictionary<Item, System.Collections.Generic.List<Tuple<string, ResultStatus>>> MapItemErrors(ValidationResult validationResult)
    {
      Dictionary<Item, System.Collections.Generic.List<Tuple<string, ResultStatus>>> dictionary = new Dictionary<Item, System.Collections.Generic.List<Tuple<string, ResultStatus>>>();
      System.Collections.Generic.List<Tuple<IERPItem, ResultStatus>> errors = validationResult.Errors;
      foreach (Tuple<IERPItem, ResultStatus> error in errors) {
      PRIBEREN.ERPSystems.Implementations.ERPlusData.Item item = error.Item1 as PRIBEREN.ERPSystems.Implementations.ERPlusData.Item;
      QuavaNorSharp.Models.AthProject.Item key;
      // Several ERPlus items can map to the same model item, so their errors are collected into
      // one list under that model item.
      if (ItemMap.TryGetValue(item, out key)) {
      System.Collections.Generic.List<Tuple<string, ResultStatus>> tupleList;
        if (dictionary.TryGetValue(key, out tupleList) == false) {
          tupleList = new System.Collections.Generic.List<Tuple<string, ResultStatus>>();
          dictionary.Add(key, tupleList);
      }
      tupleList.Add(Tuple.Create<string, ResultStatus>((((PRIBEREN.ERPSystems.Implementations.ERPlusData.Element) item).label ?? item.position ?? string.Empty), error.Item2));
      }
      }
      return dictionary;
    }
  }
}
