/*
 * Holds fixed lookup tables that pair the ServerTimeStates, CloseTypes and Valids values with
 * Chinese display text, as ComboBoxValue items for drop-down lists. The static constructor fills
 * all three tables before first use. The Get…s methods return every item in a table, and the
 * extension methods map a single enum value to its item.
 */
using System;
using System.Collections.Generic;
namespace EvvoVo.Trading.Strategy
{
    public static class ServerTimeStatesUtils
    {
        private static Dictionary<ServerTimeStates, ComboBoxValue<ServerTimeStates>> states;
        private static Dictionary<CloseTypes, ComboBoxValue<CloseTypes>> closetypes;
        /// <summary>
        /// A placeholder item with a null value and "-" as its text, for a "none" choice.
        /// </summary>
        public static readonly ComboBoxValue<object> Empty;

        static ServerTimeStatesUtils()
        {
            // The tables map only the values listed here; any other enum value has no display
            // item.
            Empty = new ComboBoxValue<object>(null, "-");
            states = new Dictionary<ServerTimeStates, ComboBoxValue<ServerTimeStates>>();
            states[ServerTimeStates.START] = new ComboBoxValue<ServerTimeStates>(ServerTimeStates.START, "启动");
            states[ServerTimeStates.STOP] = new ComboBoxValue<ServerTimeStates>(ServerTimeStates.STOP, "停止");

            closetypes = new Dictionary<CloseTypes, ComboBoxValue<CloseTypes>>();
            closetypes[CloseTypes.BUY_CLOSE_ONLY] = new ComboBoxValue<CloseTypes>(CloseTypes.BUY_CLOSE_ONLY, "买方仅平仓");
            closetypes[CloseTypes.BUY_AUTO] = new ComboBoxValue<CloseTypes>(CloseTypes.BUY_AUTO, "买方自动");
            closetypes[CloseTypes.SELL_CLOSE_ONLY] = new ComboBoxValue<CloseTypes>(CloseTypes.SELL_CLOSE_ONLY, "卖方仅平仓");
            closetypes[CloseTypes.SELL_AUTO] = new ComboBoxValue<CloseTypes>(CloseTypes.SELL_AUTO, "卖方自动");
            closetypes[CloseTypes.ALL_CLOSE_ONLY] = new ComboBoxValue<CloseTypes>(CloseTypes.ALL_CLOSE_ONLY, "全部仅平仓");
            closetypes[CloseTypes.ALL_AUTO] = new ComboBoxValue<CloseTypes>(CloseTypes.ALL_AUTO, "全部自动");

            valids = new Dictionary<Valids, ComboBoxValue<Valids>>();
            valids[Valids.BUY_VALID] = new ComboBoxValue<Valids>(Valids.BUY_VALID, "买方有效");
            valids[Valids.BUY_INVALID] = new ComboBoxValue<Valids>(Valids.BUY_INVALID, "买方无效");
            valids[Valids.SELL_VALID] = new ComboBoxValue<Valids>(Valids.SELL_VALID, "卖方有效");
            valids[Valids.SELL_INVALID] = new ComboBoxValue<Valids>(Valids.SELL_INVALID, "卖方无效");
            valids[Valids.ALL_VALID] = new ComboBoxValue<Valids>(Valids.ALL_VALID, "全部有效");
            valids[Valids.ALL_INVALID] = new ComboBoxValue<Valids>(Valids.ALL_INVALID, "全部无效");
        }

        public static ComboBoxValue<ServerTimeStates>[] GetStates()
        {
            // Each call copies the values into a new array, so callers can change the array
            // without touching the table.
            ComboBoxValue<ServerTimeStates>[] strs = new ComboBoxValue<ServerTimeStates>[states.Count];
            states.Values.CopyTo(strs, 0);
            return strs;
        }

        public static ComboBoxValue<ServerTimeStates> GetState(this ServerTimeStates state)
        {
            // Throws KeyNotFoundException for a state that is not in the table.
            return states[state];
        }

        public static ComboBoxValue<CloseTypes>[] GetCloseTypes()
        {
            ComboBoxValue<CloseTypes>[] strs = new ComboBoxValue<CloseTypes>[closetypes.Count];
            closetypes.Values.CopyTo(strs, 0);
            return strs;
        }

        public static ComboBoxValue<CloseTypes> GetCloseType(this CloseTypes type)
        {
            // Throws KeyNotFoundException for a close type that is not in the table.
            return closetypes[type];
        }

        /// <summary>
        /// Filled by the static constructor along with the other two tables, even though it is
        /// declared here.
        /// </summary>
        private static Dictionary<Valids, ComboBoxValue<Valids>> valids;
        public static ComboBoxValue<Valids>[] GetValids()
        {
            // The local array shadows the field, which is why the field is qualified with the
            // class name.
            ComboBoxValue<Valids>[] valids = new ComboBoxValue<Valids>[ServerTimeStatesUtils.valids.Count];
            ServerTimeStatesUtils.valids.Values.CopyTo(valids, 0);
            return valids;
        }

        public static ComboBoxValue<Valids> GetValid(this Valids valid)
        {
            // Throws KeyNotFoundException for a value that is not in the table.
            return valids[valid];
        }
    }
}
