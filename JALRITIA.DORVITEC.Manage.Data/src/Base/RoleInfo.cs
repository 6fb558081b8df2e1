/*
 * Immutable pair of a numeric role id and a role name, both set once through the constructor.
 */
namespace JALRITIA.DORVITEC.Manage.Data.Base {
    public class RoleInfo {

        public RoleInfo(long id,string name) {
            this.RoleId = id;
            this.RoleName = name;
        }

        public long RoleId {
            get;
            private set;
        }

        public string RoleName {
            get;
            private set;
        }
    }
}
