using QuavaNorSharp.Models.General.Interfaces;
using Cpl_Net;

namespace QuavaNorSharp.Models.General
{
}
