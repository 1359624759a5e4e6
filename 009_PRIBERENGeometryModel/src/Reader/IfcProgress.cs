/*
 * Callback for percent progress and a state object while a file opens.
 */
namespace PRIBEREN.GeometryModel.Reader;

public delegate void IfcProgress(int percentProgress, object userState);
