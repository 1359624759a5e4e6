using System;
using System.Collections.Generic;
using PRIBEREN.ERPSystems.Implementations.ERPlusData;
using PRIBEREN.Model.Data.Units;
using QuavaNorSharp.ERP;
using PIECEUnit = QuavaNorSharp.ERP.Implementations.ERPlusData.PIECEUnit;

// Makes the order items of the ERP export (ERP/Implementations/Projects.cs); the tree held it
// nowhere. Values go in as the units' numbers: lengths in mm, areas in m², weights in kg, angles in
// degrees; a missing weight is written as 0.
namespace PRIBEREN.ERPSystems.Implementations
{
    /// <summary>
    /// An item of an order, as the validation reports it.
    /// </summary>
    public interface IERPItem
    {
    }

    /// <summary>
    /// The part a piece stands for, when it stands for one.
    /// </summary>
    public interface IPart
    {
    }

    /// <summary>
    /// The items of an order that failed the check, each with the reason.
    /// </summary>
    public class ValidationResult
    {
        public List<Tuple<IERPItem, ResultStatus>> Errors { get; } = new List<Tuple<IERPItem, ResultStatus>>();
    }

    public static class ERPItemFactory
    {
        public static Profile CreateERPlusProfile(int amount, Millimeter length, string position, string itemNumber, string label, string previewFile, Kilogramm weight, string material)
        {
            return new Profile
            {
                amount = amount,
                length = length.Value,
                position = position,
                item = itemNumber,
                label = label,
                preview = previewFile,
                weight = weight?.Value ?? 0,
                material = material,
            };
        }

        public static void AddERPlusProfile(List<Item> items, int amount, Millimeter length, string position, string itemNumber, string label, string previewFile, Kilogramm weight, string material)
        {
            items.Add(CreateERPlusProfile(amount, length, position, itemNumber, label, previewFile, weight, material));
        }

        public static void AddERPlusPlate(List<Item> items, int amount, Millimeter width, Millimeter length, Millimeter thickness, Kilogramm weight, Meter2 area,
            string position, string itemNumber, string label, string previewFile, string material = null)
        {
            items.Add(new Plate
            {
                amount = amount,
                width = width.Value,
                length = length.Value,
                thickness = thickness.Value,
                area = area?.Value ?? 0,
                position = position,
                item = itemNumber,
                label = label,
                preview = previewFile,
                weight = weight?.Value ?? 0,
                material = material,
            });
        }

        public static void AddERPlusPiece(List<Item> items, PIECEUnit unit, double quantity, string position, string itemNumber, string label, string previewFile,
            Kilogramm weight = null, string material = null, IPart part = null)
        {
            items.Add(new Piece
            {
                unit = unit,
                quantity = quantity,
                position = position,
                item = itemNumber,
                label = label,
                preview = previewFile,
                weight = weight?.Value ?? 0,
                material = material,
                Part = part,
            });
        }

        public static void AddBarCut(List<Machining> machinings, string name, Degree angle)
        {
            machinings.Add(new Machining { name = name, angle = angle.Value });
        }
    }
}
