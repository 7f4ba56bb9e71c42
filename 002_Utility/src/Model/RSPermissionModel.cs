/*
 * Pairs a name, stored in the Name member it gets from IDModel, with an RSPermission value; both
 * are given at construction.
 */
using Utility.Enums;

namespace Utility.Model
{
    public class RSPermissionModel : IDModel
    {
        public RSPermissionModel(string name, RSPermission _rsPermission)
        {
            Name = name;
            RSPermission = _rsPermission;
        }

        public RSPermission RSPermission
        {
            get => rsPermission;
            set => rsPermission = value;
        }

        private RSPermission rsPermission;
    }
}
