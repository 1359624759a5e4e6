using NetBase.Model.General.Interfaces;
using Cpl_Net;

namespace QuavaNorSharp.Models.General
{
}
