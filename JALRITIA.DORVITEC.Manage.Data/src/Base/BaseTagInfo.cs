namespace JALRITIA.DORVITEC.Manage.Data.Base
{
    /// <summary>
    /// 报文tag
    /// </summary>
    public class BaseTagInfo
    {
        /// <summary>
        /// 函数类型： Case ENINFO_PACKET_TYPE_BASE_MENU_ADD_REQUEST 'REQUEST'
        /// Message Tag: 163
        /// Usage: 添加菜单项
        /// </summary>
        public static class MenuAddRequest
        {

            /// <summary>
            /// Message type for the add-menu request; the constants below are field tags within its
            /// row.
            /// </summary>
            public const string MESSAGE_TAG = "163";
            /// <summary>
            /// 菜单名称
            /// </summary>
            public const string NAME = "1";
            /// <summary>
            /// 父节点ID
            /// </summary>
            public const string PARENT_ID = "2";
            /// <summary>
            /// 菜单图标
            /// </summary>
            public const string ICON = "3";
            /// <summary>
            /// 排序
            /// </summary>
            public const string ORDERED = "4";
            /// <summary>
            /// 点击方法
            /// </summary>
            public const string FUNCTION = "5";
        }
        /// <summary>
        /// 函数类型： Case ENINFO_PACKET_TYPE_BASE_MENU_ADD_RESPONSE 'RESPONSE'
		/// Message Tag: 163
		/// Usage: 添加菜单项
        /// </summary>
        public static class MenuAddResponse
        {
            /// <summary>
            /// 菜单ID
            /// </summary>
            public const string ID = "1";
        }
        /// <summary>
        /// 函数类型： Case ENINFO_PACKET_TYPE_BASE_MENU_DELETE_REQUEST 'REQUEST'
		/// Message Tag: 164
		/// Usage: 删除菜单项
        /// </summary>
        public static class MenuDeleteRequest
        {
            public const string MESSAGE_TAG = "164";
            /// <summary>
            /// 菜单项ID
            /// </summary>
            public const string ID = "1";
        }
        /// <summary>
        /// 函数类型： Case ENINFO_PACKET_TYPE_BASE_MENU_DELETE_RESPONSE 'RESPONSE'
		/// Message Tag: 164
		/// Usage: 删除菜单项
        /// </summary>
        public static class MenuDeleteResponse
        {
            /// <summary>
            /// 菜单项ID
            /// </summary>
            public const string ID = "1";
            /// <summary>
            /// 错误码
            /// </summary>
            public const string ERRORCODE = "2";
        }
        /// <summary>
        /// 函数类型： Case ENINFO_PACKET_TYPE_BASE_MENU_EDIT_REQUEST 'REQUEST'
		/// Message Tag: 165
		/// Usage: 修改菜单项
        /// </summary>
        public static class MenuEditRequest
        {
            public const string MESSAGE_TAG = "165";
            /// <summary>
            /// 菜单项ID
            /// </summary>
            public const string ID = "1";
            /// <summary>
            /// 菜单名称
            /// </summary>
            public const string NAME = "2";
            /// <summary>
            /// 父节点ID
            /// </summary>
            public const string PARENT_ID = "3";
            /// <summary>
            /// 菜单图标
            /// </summary>
            public const string ICON = "4";
            /// <summary>
            /// 排序
            /// </summary>
            public const string ORDERED = "5";
            /// <summary>
            /// 点击方法
            /// </summary>
            public const string FUNCTION = "6";
        }
        /// <summary>
        /// 函数类型： Case ENINFO_PACKET_TYPE_BASE_MENU_QUERY_REQUEST 'REQUEST'
		/// Message Tag: 166
		/// Usage: 指定菜单项查询
        /// </summary>
        public static class MenuQueryRequest
        {
            public const string MESSAGE_TAG = "166";
            /// <summary>
            /// 菜单项ID
            /// </summary>
            public const string ID = "1";
        }
        /// <summary>
        /// 函数类型： Case ENINFO_PACKET_TYPE_BASE_MENU_QUERY_RESPONSE 'RESPONSE'
		/// Message Tag: 166
		/// Usage: 指定菜单项查询
        /// </summary>
        public static class MenuQueryResponse
        {
            /// <summary>
            /// 菜单项ID
            /// </summary>
            public const string ID = "1";
            /// <summary>
            /// 菜单名称
            /// </summary>
            public const string NAME = "2";
            /// <summary>
            /// 父节点ID
            /// </summary>
            public const string PARENT_ID = "3";
            /// <summary>
            /// 菜单图标
            /// </summary>
            public const string ICON = "4";
            /// <summary>
            /// 排序
            /// </summary>
            public const string ORDERED = "5";
            /// <summary>
            /// 点击方法
            /// </summary>
            public const string FUNCTION = "6";
        }
        /// <summary>
	    /// 函数类型： Case ENINFO_PACKET_TYPE_BASE_OPERATOR_ADD_REQUEST 'REQUEST'
	    /// Message Tag: 159
	    /// Usage: 添加操作员
        /// </summary>
        public static class OperatorAddRequest
        {

            public const string MESSAGE_TAG = "159";
            /// <summary>
            /// 登陆名
            /// </summary>
            public const string LOGIN_NAME = "1";
            /// <summary>
            /// 操作员帐号
            /// </summary>
            public const string LOGIN_ALIAS = "2";
            /// <summary>
            /// 登录密码
            /// </summary>
            public const string PASSWORD = "3";
            /// <summary>
            /// 类型
            /// 1	操作员
            /// 2	会员
            /// 3	其他
            /// </summary>
            public const string TYPE = "4";
            /// <summary>
            /// 是否CA认证
            /// 1	未使用
            /// 2	1上2未
            /// 3	全部
            /// </summary>
            public const string IS_CA = "5";
            /// <summary>
            /// 是否绑定MAC地址
            /// 1	未使用
            /// 2	强绑定
            /// 3	保险绑定
            /// 4	代码设置
            /// </summary>
            public const string IS_MAC = "6";
            /// <summary>
            /// MAC地址
            /// </summary>
            public const string MAC_ADDRESS = "7";
            /// <summary>
            /// 超时时间
            /// </summary>
            public const string SESSION_TIME = "8";
            /// <summary>
            /// 状态
            /// 1	无效
            /// 2	正常
            /// </summary>
            public const string STATUS = "9";
            /// <summary>
            /// Tag of the nested group holding the roles given to the new operator.
            /// </summary>
            public const string ROLE_ID_LIST = "10";
            /// <summary>
            /// Field tag inside each row of the role list group under tag 10, not a top-level tag;
            /// it reuses 1 because tags are scoped per group.
            /// </summary>
            public const string ROLE_ID = "1";

        }
        /// <summary>
        /// 函数类型： Case ENINFO_PACKET_TYPE_BASE_OPERATOR_ADD_RESPONSE 'RESPONSE'
		/// Message Tag: 159
		/// Usage: 添加操作员
        /// </summary>
        public static class OperatorAddResponse
        {
            /// <summary>
            /// 操作员ID
            /// </summary>
            public const string ID = "1";
            /// <summary>
            /// 操作员账户
            /// </summary>
            public const string ACCOUNT = "3";
            /// <summary>
            /// 错误码
            /// 1	操作员账户重复
            /// 2	登录名重复
            /// </summary>
            public const string ERRORCODE = "2";
        }
        /// <summary>
        /// 函数类型： Case ENINFO_PACKET_TYPE_BASE_OPERATOR_DELETE_REQUEST 'REQUEST'
		/// Message Tag: 160
		/// Usage: 删除操作员
        /// </summary>
        public static class OperatorDeleteRequest
        {
            public const string MESSAGE_TAG = "160";
            /// <summary>
            /// 操作员ID
            /// </summary>
            public const string ID = "1";
        }
        /// <summary>
        /// 函数类型： Case ENINFO_PACKET_TYPE_BASE_OPERATOR_DELETE_RESPONSE 'RESPONSE'
		/// Message Tag: 160
		/// Usage: 删除操作员
        /// </summary>
        public static class OperatorDeleteResponse
        {
            /// <summary>
            /// 操作员ID
            /// </summary>
            public const string ID = "1";
            /// <summary>
            /// 错误码
            /// </summary>
            public const string ERRORCODE = "2";
        }
        /// <summary>
        /// 函数类型： Case ENINFO_PACKET_TYPE_BASE_OPERATOR_EDIT_REQUEST 'REQUEST'
		/// Message Tag: 161
		/// Usage: 修改操作员
        /// </summary>
        public static class OperatorEditRequest
        {
            public const string MESSAGE_TAG = "161";
            /// <summary>
            /// 操作员ID
            /// </summary>
            public const string ID = "1";
            /// <summary>
            /// 登陆名
            /// </summary>
            public const string LOGIN_NAME = "2";
            /// <summary>
            /// 操作员帐号
            /// </summary>
            public const string LOGIN_ALIAS = "3";
            /// <summary>
            /// 登录密码
            /// </summary>
            public const string PASSWORD = "4";
            /// <summary>
            /// 类型
            /// 1	操作员
            /// 2	会员
            /// 3	其他
            /// </summary>
            public const string TYPE = "5";
            /// <summary>
            /// 是否CA认证
            /// 1	未使用
            /// 2	1上2未
            /// 3	全部
            /// </summary>
            public const string IS_CA = "6";
            /// <summary>
            /// 是否绑定MAC地址
            /// 1	未使用
            /// 2	强绑定
            /// 3	保险绑定
            /// 4	代码设置
            /// </summary>
            public const string IS_MAC = "7";
            /// <summary>
            /// MAC地址
            /// </summary>
            public const string MAC_ADDRESS = "8";
            /// <summary>
            /// 超时时间
            /// </summary>
            public const string SESSION_TIME = "9";
            /// <summary>
            /// 状态
            /// 1	无效
            /// 2	正常
            /// </summary>
            public const string STATUS = "10";
            /// <summary>
            /// Group of role rows; each row carries ROLE_ID and OPERAT_TYPE, tags scoped to that
            /// group.
            /// </summary>
            public const string ROLE_ID_LIST = "11";
            public const string ROLE_ID = "1";
            /// <summary>
            /// Per-role operation kind inside the group, so one edit can add some roles and remove
            /// others.
            /// </summary>
            public const string OPERAT_TYPE = "2";

        }
        /// <summary>
        /// 函数类型： Case ENINFO_PACKET_TYPE_BASE_OPERATOR_QUERY_ALL_REQUEST 'REQUEST'
		/// Message Tag: 170
		/// Usage: 查询类型下所有操作员列表
        /// </summary>
        public static class OperatorQueryAllRequest
        {
            public const string MESSAGE_TAG = "170";
            /// <summary>
            /// 机构ID
            /// </summary>
            public const string ID = "1";
            /// <summary>
            /// 操作员类型
            /// </summary>
            public const string TYPE = "2";

        }
        /// <summary>
        /// 函数类型： Case ENINFO_PACKET_TYPE_BASE_OPERATOR_QUERY_ALL_RESPONSE 'RESPONSE'
		/// Message Tag: 170
		/// Usage: 查询类型下所有操作员列表
        /// </summary>
        public static class OperatorQueryAllResponse
        {
            /// <summary>
            /// 操作员ID
            /// </summary>
            public const string ID = "1";
            /// <summary>
            /// 登陆名
            /// </summary>
            public const string LOGIN_NAME = "2";
            /// <summary>
            /// 操作员帐号
            /// </summary>
            public const string LOGIN_ALIAS = "3";

        }
        /// <summary>
        /// 函数类型： Case ENINFO_PACKET_TYPE_BASE_OPERATOR_QUERY_REQUEST 'REQUEST'
		/// Message Tag: 162
		/// Usage: 查询操作员
        /// </summary>
        public static class OperatorQueryRequest
        {
            public const string MESSAGE_TAG = "162";
            /// <summary>
            /// 登陆名
            /// </summary>
            public const string LOGIN_NAME = "1";
            /// <summary>
            /// 操作员帐号
            /// </summary>
            public const string LOGIN_ALIAS = "2";
            /// <summary>
            /// 类型
            /// 1	操作员
            /// 2	会员
            /// 3	其他
            /// </summary>
            public const string TYPE = "3";
            /// <summary>
            /// 状态
            /// 1	无效
            /// 2	正常
            /// </summary>
            public const string STATUS = "4";
            /// <summary>
            /// 当前位置
            /// </summary>
            public const string CUR_POSITION = "5";
            /// <summary>
            /// 每页记录条数
            /// </summary>
            public const string PER_PAGE = "6";

        }
        /// <summary>
        /// 函数类型： Case ENINFO_PACKET_TYPE_BASE_OPERATOR_QUERY_RESPONSE 'RESPONSE'
		/// Message Tag: 162
		/// Usage: 查询操作员
        /// </summary>
        public static class OperatorQueryResponse
        {
            /// <summary>
            /// 总记录数
            /// </summary>
            public const string TOTAL_SIZE = "1";
            /// <summary>
            /// 当前位置
            /// </summary>
            public const string CUR_POSITION = "2";
            /// <summary>
            /// 每页记录条数
            /// </summary>
            public const string PER_PAGE = "3";
            /// <summary>
            /// 操作员列表
            /// </summary>
            public const string OPERTAOR_LIST = "4";
            /// <summary>
            /// 操作员ID
            /// </summary>
            public const string ID = "1";
            /// <summary>
            /// 登陆名
            /// </summary>
            public const string LOGIN_NAME = "2";
            /// <summary>
            /// 操作员帐号
            /// </summary>
            public const string LOGIN_ALIAS = "3";
            /// <summary>
            /// 登录密码
            /// </summary>
            public const string PASSWORD = "4";
            /// <summary>
            /// 类型
            /// 1	操作员
            /// 2	会员
            /// 3	其他
            /// </summary>
            public const string TYPE = "5";
            /// <summary>
            /// 是否CA认证
            /// 1	未使用
            /// 2	1上2未
            /// 3	全部
            /// </summary>
            public const string IS_CA = "6";
            /// <summary>
            /// 是否绑定MAC地址
            /// 1	未使用
            /// 2	强绑定
            /// 3	保险绑定
            /// 4	代码设置
            /// </summary>
            public const string IS_MAC = "7";
            /// <summary>
            /// MAC地址
            /// </summary>
            public const string MAC_ADDRESS = "8";
            /// <summary>
            /// 超时时间
            /// </summary>
            public const string SESSION_TIME = "9";
            /// <summary>
            /// 状态
            /// 1	无效
            /// 2	正常
            /// </summary>
            public const string STATUS = "10";
            /// <summary>
            /// Nested role group within each operator row; ROLE_ID and ROLE_NAME below are tags
            /// inside that group.
            /// </summary>
            public const string ROLE_ID_LIST = "11";
            public const string ROLE_ID = "1";
            /// <summary>
            /// Tag 2 inside the role group, distinct from LOGIN_NAME's tag 2 in the operator row.
            /// </summary>
            public const string ROLE_NAME = "2";
            /// <summary>
            /// 会员ID
            /// </summary>
            public const string MEMBER_ID = "12";
        }
        /// <summary>
        /// 函数类型： Case ENINFO_PACKET_TYPE_BASE_OPERATOR_UNBINDTRADER_REQUEST 'REQUEST'
		/// Message Tag: 169
		/// Usage: 查询未绑定交易员
        /// </summary>
        public static class UnBindTraderRequest
        {
            /// <summary>
            /// Message type for the unbound-trader query; note the reply orders list, total, start
            /// and limit differently from other paged replies.
            /// </summary>
            public const string MESSAGE_TAG = "169";
            /// <summary>
            /// 操作员帐号
            /// </summary>
            public const string ALIAS = "1";
            /// <summary>
            /// 当前位置
            /// </summary>
            public const string CUR_POSITION = "2";
            /// <summary>
            /// 每页记录条数
            /// </summary>
            public const string PER_PAGE = "3";

        }
        /// <summary>
        /// 函数类型： Case ENINFO_PACKET_TYPE_BASE_OPERATOR_UNBINDTRADER_RESPONSE 'RESPONSE'
		/// Message Tag: 169
		/// Usage: 查询未绑定交易员
        /// </summary>
        public static class UnBindTraderResponse
        {
            /// <summary>
            /// 操作员列表
            /// </summary>
            public const string OPERATOR_LIST = "1";
            /// <summary>
            /// 总记录数
            /// </summary>
            public const string TOTAL_SIZE = "2";
            /// <summary>
            /// 开始位置
            /// </summary>
            public const string START = "3";
            /// <summary>
            /// 结束位置
            /// </summary>
            public const string LIMIT = "4";
            /// <summary>
            /// 操作员ID
            /// </summary>
            public const string ID = "1";
            /// <summary>
            /// 登陆名
            /// </summary>
            public const string Name = "2";
            /// <summary>
            /// 操作员帐号
            /// </summary>
            public const string ALIAS = "3";

        }
        /// <summary>
        /// 函数类型： Case ENINFO_PACKET_TYPE_BASE_OPERATOR_UNBIND_REQUEST 'REQUEST'
		/// Message Tag: 158
		/// Usage: 角色与操作员绑定解绑
        /// </summary>
        public static class BindUnRequest
        {

            /// <summary>
            /// Message type for binding or unbinding one operator and one role, chosen by
            /// OPERATE_TYPE.
            /// </summary>
            public const string MESSAGE_TAG = "158";
            /// <summary>
            /// 操作员ID
            /// </summary>
            public const string OPERATOR_ID = "1";
            /// <summary>
            /// 角色ID
            /// </summary>
            public const string ROLE_ID = "2";
            /// <summary>
            /// 操作类型
            /// 1 绑定
            /// 2 解绑
            /// </summary>
            public const string OPERATE_TYPE = "3";
        }
        /// <summary>
        /// 函数类型： Case ENINFO_PACKET_TYPE_BASE_OPERATOR_UNBIND_RESPONSE 'RESPONSE'
		/// Message Tag: 158
		/// Usage: 角色与操作员绑定解绑
        /// </summary>
        public static class BindUnResponse
        {


            /// <summary>
            /// 操作员ID
            /// </summary>
            public const string OPERATOR_ID = "1";
            /// <summary>
            /// 角色ID
            /// </summary>
            public const string ROLE_ID = "2";
            /// <summary>
            /// 错误码
            /// 1	操作员和角色绑定关系已存在
            /// 3	操作员和角色绑定关系不存在
            /// </summary>
            public const string ERRORCODE = "3";
        }
        /// <summary>
        /// 函数类型： Case ENINFO_PACKET_TYPE_BASE_PERMISSION_ADD_REQUEST 'REQUEST'
		/// Message Tag: 168
		/// Usage: 角色菜单绑定
        /// </summary>
        public static class PermissionBindUnRequest
        {
            /// <summary>
            /// Message type for binding or unbinding one role and one menu, chosen by OPERATE_TYPE.
            /// </summary>
            public const string MESSAGE_TAG = "168";
            /// <summary>
            /// 角色ID
            /// </summary>
            public const string ROLE_ID = "1";
            /// <summary>
            /// 菜单ID
            /// </summary>
            public const string MENU_ID = "2";
            /// <summary>
            /// 操作类型
            /// 1 绑定
            /// 2 解绑
            /// </summary>
            public const string OPERATE_TYPE = "3";
        }
        /// <summary>
        /// 函数类型： Case ENINFO_PACKET_TYPE_BASE_PERMISSION_ADD_RESPONSE 'RESPONSE'
		/// Message Tag: 168
		/// Usage: 角色菜单绑定
        /// </summary>
        public static class PermissionBindUnResponse
        {
            /// <summary>
            /// 角色ID
            /// </summary>
            public const string ROLE_ID = "1";
            /// <summary>
            /// 菜单ID
            /// </summary>
            public const string MENU_ID = "2";
            /// <summary>
            /// 错误码
            /// 1	角色菜单关系已存在
            /// 3	角色菜单关系不存在
            /// </summary>
            public const string ERRORCODE = "3";
        }
        /// <summary>
        /// 函数类型： Case ENINFO_PACKET_TYPE_BASE_PERMISSION_QUERY_REQUEST 'REQUEST'
		/// Message Tag: 167
		/// Usage: 权限分配界面查询相应列表
        /// </summary>
        public static class PermissionQueryRequest
        {
            /// <summary>
            /// Message type for the permission screen's paged role list.
            /// </summary>
            public const string MESSAGE_TAG = "167";
            /// <summary>
            /// 当前位置
            /// </summary>
            public const string CUR_POSITION = "1";
            /// <summary>
            /// 每页记录条数
            /// </summary>
            public const string PER_PAGE = "2";
        }
        /// <summary>
        /// 函数类型： Case ENINFO_PACKET_TYPE_BASE_PERMISSION_QUERY_RESPONSE 'RESPONSE'
		/// Message Tag: 167
		/// Usage: 权限分配界面查询相应列表
        /// </summary>
        public static class PermissionQueryResponse
        {
            /// <summary>
            /// 总记录数
            /// </summary>
            public const string TOTAL_SIZE = "1";
            /// <summary>
            /// 当前位置
            /// </summary>
            public const string CUR_POSITION = "2";
            /// <summary>
            /// 每页记录条数
            /// </summary>
            public const string PER_PAGE = "3";
            /// <summary>
            /// 角色信息
            /// </summary>
            public const string PERMISSION_INFO = "4";
            /// <summary>
            /// 标识
            /// </summary>
            public const string ID = "1";
            /// <summary>
            /// 角色名称
            /// </summary>
            public const string NAME = "2";
            /// <summary>
            /// 操作员
            /// </summary>
            public const string OPERATOR = "3";
            /// <summary>
            /// 操作时间
            /// </summary>
            public const string OPERATE_TIME = "4";
            /// <summary>
            /// 菜单列表
            /// </summary>
            public const string MENU_LIST = "5";
            /// <summary>
            /// 菜单ID
            /// </summary>
            public const string MENU_ID = "1";
            /// <summary>
            /// 菜单名称
            /// </summary>
            public const string MENU_NAME = "2";
            /// <summary>
            /// Parent id of each menu in the role's menu group, letting the client rebuild the
            /// tree.
            /// </summary>
            public const string MENU_PARENT_ID = "3";
        }
        /// <summary>
        /// 函数类型： Case ENINFO_PACKET_TYPE_BASE_ROLE_ADD_REQUEST 'REQUEST'
		/// Message Tag: 153
		/// Usage: 添加角色
        /// </summary>
        public static class RoleAddRequest
        {
            /// <summary>
            /// Message type for adding a role; the reply's ID is the new role id.
            /// </summary>
            public const string MESSAGE_TAG = "153";
            /// <summary>
            /// 角色名称
            /// </summary>
            public const string NAME = "1";
        }
        /// <summary>
        /// 函数类型： Case ENINFO_PACKET_TYPE_BASE_ROLE_ADD_RESPONSE 'RESPONSE'
		/// Message Tag: 153
		/// Usage: 添加角色
        /// </summary>
        public static class RoleAddResponse
        {
            /// <summary>
            /// 角色ID
            /// </summary>
            public const string ID = "1";
        }
        /// <summary>
        /// 函数类型： Case ENINFO_PACKET_TYPE_BASE_ROLE_DELETE_REQUEST 'REQUEST'
		/// Message Tag: 154
		/// Usage: 删除角色
        /// </summary>
        public static class RoleDeleteRequest
        {
            /// <summary>
            /// Message type for deleting a role by id.
            /// </summary>
            public const string MESSAGE_TAG = "154";
            /// <summary>
            /// 角色ID
            /// </summary>
            public const string ID = "1";
        }
        /// <summary>
        /// 函数类型： Case ENINFO_PACKET_TYPE_BASE_ROLE_DELETE_RESPONSE 'RESPONSE'
		/// Message Tag: 154
		/// Usage: 删除角色
        /// </summary>
        public static class RoleDeleteResponse
        {
            /// <summary>
            /// 角色ID
            /// </summary>
            public const string ID = "1";
            /// <summary>
            /// 错误码
            /// </summary>
            public const string ERRORCODE = "2";
        }
        /// <summary>
        /// 函数类型： Case ENINFO_PACKET_TYPE_BASE_ROLE_EDIT_REQUEST 'REQUEST'
		/// Message Tag: 155
		/// Usage: 修改角色
        /// </summary>
        public static class RoleEditRequest
        {
            /// <summary>
            /// Message type for renaming a role; no response tag class is defined alongside it.
            /// </summary>
            public const string MESSAGE_TAG = "155";
            /// <summary>
            /// 角色ID
            /// </summary>
            public const string ID = "1";
            /// <summary>
            /// 角色名称
            /// </summary>
            public const string NAME = "2";
        }
        /// <summary>
        /// 函数类型： Case ENINFO_PACKET_TYPE_BASE_ROLE_OPERATOR_QUERY_REQUEST 'REQUEST'
		/// Message Tag: 157
		/// Usage: 角色已绑定操作员查询
        /// </summary>
        public static class RoleOperatorQueryRequest
        {
            /// <summary>
            /// Message type for the role's operator lists; one reply holds both bound and unbound
            /// lists, each paged by its own tags.
            /// </summary>
            public const string MESSAGE_TAG = "157";
            /// <summary>
            /// 角色ID
            /// </summary>
            public const string ID = "1";
            /// <summary>
            /// 操作员类型
            /// </summary>
            public const string TYPE = "2";
            /// <summary>
            /// 已绑定制当前位置
            /// </summary>
            public const string CUR_POSITION = "3";
            /// <summary>
            /// 已绑定制每页记录条数
            /// </summary>
            public const string PER_PAGE = "4";
            /// <summary>
            /// 操作员ID搜索条件
            /// </summary>
            public const string OPERATOR_ID = "5";
            /// <summary>
            /// 操作员名称搜索条件
            /// </summary>
            public const string OPERATOR_NAME = "6";
            /// <summary>
            /// 操作员账户搜索条件
            /// </summary>
            public const string OPERATOR_ACCOUNT = "7";
        }
        /// <summary>
        /// 函数类型： Case ENINFO_PACKET_TYPE_BASE_ROLE_OPERATOR_QUERY_RESPONSE 'RESPONSE'
		/// Message Tag: 157
		/// Usage: 角色已绑定操作员查询
        /// </summary>
        public static class RoleOperatorQueryResponse
        {
            /// <summary>
            /// 总记录数
            /// </summary>
            public const string INTOTAL_SIZE = "1";
            /// <summary>
            /// 当前位置
            /// </summary>
            public const string INCUR_POSITION = "2";
            /// <summary>
            /// 每页记录条数
            /// </summary>
            public const string INPER_PAGE = "3";
            /// <summary>
            /// 角色信息
            /// </summary>
            public const string OPERATOR_LIST = "4";
            /// <summary>
            /// 总记录数
            /// </summary>
            public const string NOTTOTAL_SIZE = "5";
            /// <summary>
            /// 当前位置
            /// </summary>
            public const string NOTCUR_POSITION = "6";
            /// <summary>
            /// 每页记录条数
            /// </summary>
            public const string NOTPER_PAGE = "7";
            /// <summary>
            /// 角色信息
            /// </summary>
            public const string NOT_OPERATOR_LIST = "8";
            /// <summary>
            /// 角色名称（多个角色用逗号分隔）
            /// </summary>
            public const string ROLE_NAMES = "1";
            /// <summary>
            /// 操作员ID
            /// </summary>
            public const string ID = "2";
            /// <summary>
            /// 操作员名称
            /// </summary>
            public const string LOGIN_NAME = "3";
            /// <summary>
            /// 操作员帐户
            /// </summary>
            public const string LOGIN_ALIAS = "4";
        }
        /// <summary>
        /// 函数类型： Case ENINFO_PACKET_TYPE_BASE_ROLE_QUERY_REQUEST 'REQUEST'
		/// Message Tag: 156
		/// Usage: 查询角色
        /// </summary>
        public static class RoleQueryRequest
        {
            /// <summary>
            /// Message type for the role query, filtered by name.
            /// </summary>
            public const string MESSAGE_TAG = "156";
            /// <summary>
            /// 角色名称
            /// </summary>
            public const string NAME = "1";
        }
        /// <summary>
        /// 函数类型： Case ENINFO_PACKET_TYPE_BASE_ROLE_QUERY_RESPONSE 'RESPONSE'
		/// Message Tag: 156
		/// Usage: 查询角色
        /// </summary>
        public static class RoleQueryResponse
        {
            /// <summary>
            /// 角色信息
            /// </summary>
            public const string ID = "1";
            /// <summary>
            /// 角色名称
            /// </summary>
            public const string NAME = "2";
        }
    }
}
