namespace JALRITIA.Net
{
    using System;
    using System.Collections.Generic;
    using System.Net.Sockets;
    using System.Text;
    using JALRITIA.Utils;

    /// <summary>
    /// The prefix of message is BEGIN_STRING,BODY_LENGTH and following are tag,value list List item. And the end for Message is a CHECK_SUM.
    /// if the tag is RESPONSE_CODE ,then the message is not request,it is response.
    /// </summary>
    public class Packet
    {
        public const int MAX_BODY_LENGTH = 99999999;
        public static readonly Encoding DEFAULT_ENCODING = Encoding.GetEncoding("UTF-8");

        private static readonly string[] HEADER_ORDERS = {
                                                                 "8",
                                                                 "9",
                                                                 "35",
                                                                 "34",
                                                                 "207",
                                                                 "48",
                                                                 "49",
                                                                 "50",
                                                                 "51",
                                                                 "55",
                                                                 "189",
                                                                 "122",
                                                                 "52",
                                                                 "749"
                                                             };

        private const byte EQUAL_SIGN = 61;
        private const byte END_SIGN = 1;

        public const string BEGIN_STRING = "8";
        private const string DEFAULT_BEGIN_STRING = "FIXT.5.0-JALRITIA.1.0";
        internal const string BODY_LENGTH = "9";
        public const string MESSAGE_TYPE = "35";
        public const string SEQUENCE = "34";
        public const string MARKET_ID = "207";
        public const string BROKER_ID = "48";
        public const string MEMBER_ID = "49";
        public const string CLIENT_ID = "50";
        public const string OPERATOR_ID = "51";
        public const string CONTRACT_ID = "55";
        public const string FORWARD = "189";
        public const string RECEIVE_TIME = "122";
        public const string RESPONSE_TIME = "52";
        public const string RESPONSE_CODE = "749";
        public const string ROWS = "8008";
        public const string COLUMNS = "8009";
        public const string CHECK_SUM = "10";

        internal readonly int TAIL_BYTE_SIZE;

        public Packet()
        {
            TAIL_BYTE_SIZE = GetBytes(CHECK_SUM).Length + GetBytes("000").Length + 2;
        }

        private static bool IsHeaderTag(string tag)
        {
            for(int i = 0; i < HEADER_ORDERS.Length ; i ++)
            {
                if (HEADER_ORDERS[i].Equals(tag))
                {
                    return true;
                }
            }
            return false;
        }

        private static bool IsBodyBegin(string tag)
        {
            return ROWS.Equals(tag);
        }

        /// <summary>
        /// check is request or not.
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public static bool IsRequest(Message message)
        {
            return message.Header[RESPONSE_CODE] == null;
        }


        /// <summary>
        /// Create a request Message.
        /// </summary>
        /// <param name="messageType">request type</param>
        /// <param name="marketId"></param>
        /// <param name="memberId"></param>
        /// <param name="clientId"></param>
        /// <param name="operatorId"></param>
        /// <param name="contractId"></param>
        /// <returns></returns>
        public static Message CreateRequestMessage(string messageType,string marketId = null,string memberId = null,string clientId = null,string operatorId = null,string contractId = null)
        {
            Message message = new Message(HEADER_ORDERS);
            message.Header.SetString(MESSAGE_TYPE, messageType).SetString(MARKET_ID, marketId).SetString(MEMBER_ID, memberId).SetString(CLIENT_ID, clientId).SetString(OPERATOR_ID, operatorId).SetString(CONTRACT_ID,contractId);

            return message;
        }


        public static Message CreateResponseMessage(Message request, int responseCode)
        {
            Message message = new Message(HEADER_ORDERS);
            DataHeader requestHeader = request.Header;
            message.Header.SetString(MESSAGE_TYPE,requestHeader.GetString(MESSAGE_TYPE)).SetLong(SEQUENCE, requestHeader.GetLong(SEQUENCE)).SetString(MARKET_ID,requestHeader.GetString(MARKET_ID)).SetString(MEMBER_ID,requestHeader.GetString(MEMBER_ID)).SetDate(RECEIVE_TIME,requestHeader.GetDate(RECEIVE_TIME)).SetInt(RESPONSE_CODE,responseCode);
            return message;
        }


        /// <summary>
        /// Pack a Message into a ByteBuffer.
        /// </summary>
        /// <param name="message">Message to Pack</param>
        /// <returns>Message in Bytes wrapped by a ByteBuffer.</returns>
        public ByteBuffer Pack(Message message)
        {
            ByteBuffer body = new ByteBuffer(30) {AutoExpand = true};

            if(!IsRequest(message))
            {
                message.Header.SetLong(RESPONSE_TIME, ToolUtils.CShapTicksToJavaMillisecond(DateTime.Now.Ticks));
            }

            // pack Header except tag BEGIN_STRING,BODY_LENGTH,CHECK_SUM
            Pack(message.Header, body,BEGIN_STRING,BODY_LENGTH,CHECK_SUM);

            // pack body if it NOT empty
            if(!message.IsEmpty)
            {
                Pack(message, null, body);
            }

            int length = body.Position;
            string checkSum = GetCheckSum(body.Buffer(), 0, body.Position);
            Pack(CHECK_SUM,checkSum,body);

            ByteBuffer result = new ByteBuffer { AutoExpand = true };
            Pack(BEGIN_STRING,DEFAULT_BEGIN_STRING, result);
            Pack(BODY_LENGTH,length.ToString(),result);
            body.Position = 0;
            result.Write(body);
            result.Position = 0;
            return result;
        }

        private bool ExceptTag(string tag, params string[] excepts)
        {
            if (excepts == null)
            {
                return false;
            }
            for(int i = 0; i < excepts.Length ; i++)
            {
                if(excepts[i].Equals(tag))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Pack a FieldMap into a ByteBuffer.
        /// </summary>
        /// <param name="row">FieldMap to Pack</param>
        /// <param name="buffer">ByteBuffer for Packing</param>
        /// <param name="excepts">tags which NOT to pack.</param>
        private void Pack(DataRow row, ByteBuffer buffer,params string[] excepts)
        {
            // just copy 
            foreach(var pair in row)
            {
                string tag = pair.Key;
                // except n list
                if (ExceptTag(tag,excepts))
                {
                    continue;
                }

                object value = pair.Value;
                // if it is a multi row data,sush as list 
                if(value is DataGroup)
                {
                    Pack(value as DataGroup,tag ,buffer);
                }
                else
                {
                    Pack(tag,value as string,buffer);
                }
            }
        }

        /// <summary>
        /// Pack a DataGroup into a ByteBuffer.
        /// </summary>
        /// <param name="group">DataGroup to Pack</param>
        /// <param name="tag">the tag for the DataGroup</param>
        /// <param name="buffer">ByteBuffer for Packing</param>
        private void Pack(DataGroup group,string tag,ByteBuffer buffer)
        {
            // packet ROWS some special handle
            int rows = group.Count;
            string value = rows.ToString();
            if(tag != null)
            { value = value + " " + tag; }
            Pack(ROWS, value, buffer);
            foreach(var row in group)
            {
                Pack(COLUMNS, row.Count.ToString(), buffer);
                Pack(row, buffer);
            }
        }


        /// <summary>
        /// parse a tag-value pair and return as {tag,value}
        /// </summary>
        /// <param name="buffer">contain the message data</param>
        /// <returns>if not contain such data,return null. else return the tag-value pair.</returns>
        private string[] Parse(ByteBuffer buffer)
        {
            int eq = buffer.IndexOf(EQUAL_SIGN);
            if (eq == -1)
            {
                return null;
            }
            string tag = DEFAULT_ENCODING.GetString(buffer.Buffer(), buffer.Position, eq - buffer.Position);
            buffer.Position += (eq - buffer.Position + 1);
            int end = buffer.IndexOf(END_SIGN); 
            if (end == -1)
            {
                return null;
            }
            string value = DEFAULT_ENCODING.GetString(buffer.Buffer(), buffer.Position, end - buffer.Position);
            buffer.Position += (end - buffer.Position + 1);
            return new string[] { tag, value };
        }

        private string[] ParseRequired(ByteBuffer buffer)
        {
            string[] tv = Parse(buffer);
            if (tv == null)
            {
                throw new MessageFormatException("Incomplete tag-value pair.");
            }
            return tv;
        }

        /// <summary>
        /// parse a group of tag-value pairs and transform them to the certain DataGroup
        /// </summary>
        /// <param name="buffer">contain the message data</param>
        /// <param name="group">the DataGroup to set value</param>
        /// <param name="rows">total rows of the certain DataGroup</param>
        private void ParseGroup(ByteBuffer buffer, DataGroup group, int rows)
        {
            Stack<DataGroup> groups = new Stack<DataGroup>();
            Stack<int> rowsLeft = new Stack<int>();
            Stack<int> columnsLeft = new Stack<int>();
            Stack<DataRow> maps = new Stack<DataRow>();
            groups.Push(group);
            rowsLeft.Push(rows);
            columnsLeft.Push(0);
            maps.Push(null);
            while (groups.Count > 0)
            {
                string[] tv;
                if (columnsLeft.Peek() > 0)
                {
                    columnsLeft.Push(columnsLeft.Pop() - 1);
                    tv = ParseRequired(buffer);
                    DataRow map = maps.Peek();
                    // a tag "ROWS" starts a nested multi row data
                    if (ROWS.Equals(tv[0]))
                    {
                        tv = tv[1].Split(' ');
                        DataGroup inner = new DataGroup();
                        map.SetGroup(tv[1], inner);
                        groups.Push(inner);
                        rowsLeft.Push(Convert.ToInt32(tv[0]));
                        columnsLeft.Push(0);
                        maps.Push(null);
                        continue;
                    }
                    map.SetString(tv[0], tv[1]);
                    continue;
                }
                if (rowsLeft.Peek() > 0)
                {
                    rowsLeft.Push(rowsLeft.Pop() - 1);
                    tv = ParseRequired(buffer);
                    int columns = Convert.ToInt32(tv[1]);
                    DataRow map = new DataRow();
                    groups.Peek().Add(map);
                    maps.Pop();
                    maps.Push(map);
                    columnsLeft.Pop();
                    columnsLeft.Push(columns);
                    continue;
                }
                groups.Pop();
                rowsLeft.Pop();
                columnsLeft.Pop();
                maps.Pop();
            }
        }


        /// <summary>
        /// Unpack the ByteBuffer to a message.
        /// </summary>
        /// <param name="buffer">contain the message data</param>
        /// <param name="length">The length that Iom pass to user.If it is 0,the message is null</param>
        /// <returns>The message unpacked from buffer</returns>
        public Message PrefixedDataAvailable(ByteBuffer buffer,ref int bodyLength,ref int length)
        {
            Message message = new Message(HEADER_ORDERS);
            // mark the position,reset if something is not happening.
            int begin = buffer.Position;
            // parse the begin string
            string[] tv = Parse(buffer);
            if (tv == null)
            {
                buffer.Position = begin;
                return null;
            }
            if (BEGIN_STRING.Equals(tv[0]))
            {
                message.Header.SetString(BEGIN_STRING, tv[1]);
            }
            else
            {
                throw new MessageFormatException("No BEGIN_STRING or not at the right position.");
            }
            // parse the body length
            tv = Parse(buffer);
            if (tv == null)
            {
                buffer.Position = begin;
                return null;
            }
            if (BODY_LENGTH.Equals(tv[0]))
            {
                message.Header.SetInt(BODY_LENGTH, bodyLength = Convert.ToInt32(tv[1]));
            }
            else
            {
                throw new MessageFormatException("No BEGIN_STRING or not at the right position.");
            }
            // message too long
            if(bodyLength > MAX_BODY_LENGTH || bodyLength < 0)
            {
                throw new MessageFormatException("No BEGIN_STRING or not at the right position.");
            }
            // calculate the dummy length that Iom should pass for this parse if the message is not complete.
            length = Math.Min(buffer.Limit - buffer.Position - TAIL_BYTE_SIZE, bodyLength);
            // return null if it is not a full data package.
            if (buffer.Limit - buffer.Position < (bodyLength + TAIL_BYTE_SIZE))
            {
                buffer.Position = begin;
                return null;
            }
            // calculate the checksum based on the body data.
            int bodyBegin = buffer.Position;
            string checkSum = GetCheckSum(buffer.Buffer(), bodyBegin, bodyLength);
            // skip the body data and parse the CHECK_SUM
            buffer.Position = bodyBegin + bodyLength;
            tv = Parse(buffer);
            if(CHECK_SUM.Equals(tv[0]))
            {
                if (tv[1].Equals(checkSum))
                {
                    message.Header.SetString(CHECK_SUM, checkSum);
                }
                else
                {
                    throw new MessageFormatException("Check mesasge fail.");
                }
                // reset the position for passing the message to application.
                buffer.Position = bodyBegin;
            }
            else
            {
                throw new MessageFormatException("No CHECK_SUM or not at the right position.");
            }
            return message;
        }

        /// <summary>
        /// parse the header part of the message
        /// </summary>
        /// <param name="message">message to store the parsed data</param>
        /// <param name="buffer">contains the message data</param>
        /// <returns>return the rows value if the certain group column is the first part of body</returns>
        public int ParseHeader(Message message,ByteBuffer buffer)
        {
            string[] tv; 
            int rows = 0;
            DataHeader header = message.Header;
            while (true)
            {
                tv = ParseRequired(buffer);
                if (!IsHeaderTag(tv[0]))
                {
                    break;
                }
                header.SetString(tv[0], tv[1]);
            }
            if(IsBodyBegin(tv[0]))
            {
                rows = Convert.ToInt32(tv[1]);
            }
            // set the recevice time if message is a request and it need to return.
            if(IsRequest(message))
            {
                header.SetLong(RECEIVE_TIME, ToolUtils.CShapTicksToJavaMillisecond(DateTime.Now.Ticks));
            }
            return rows;
        }

        /// <summary>
        /// parse the body of a message
        /// </summary>
        /// <param name="message">message to store body data</param>
        /// <param name="buffer">contains the message data</param>
        /// <param name="rows">total rows</param>
        public void ParseBody(Message message,ByteBuffer buffer,int rows)
        {
            if (rows > 0)
            {
                ParseGroup(buffer, message, rows);
                buffer.Position += (TAIL_BYTE_SIZE);
            }
        }


        public Message Unpack(ByteBuffer buffer,ref int bodyLength,ref int length)
        {
            Message message = PrefixedDataAvailable(buffer, ref bodyLength, ref length);

            if (message == null)
            {
                return null;
            }
            // parse body
            int rows = ParseHeader(message,buffer);
            ParseBody(message, buffer, rows);

            return message;
        }

        /// <summary>
        /// get the checksum return as ASCII String.(formated to three digits prefix zeros.)
        /// </summary>
        /// <param name="bytes">The bytes calculate which</param>
        /// <param name="offset">The offset in the bytes for calculate.</param>
        /// <param name="length"></param>
        /// <returns></returns>
        protected virtual string GetCheckSum(byte[] bytes, int offset, int length)
        {
            int sum = 0;
            for(int i = 0; i < length ; i++)
            {
                sum += bytes[i + offset];
            }
            return (Math.Abs(sum + 1) % 256).ToString("000");
        } 

        public virtual byte[] GetBytes(string value)
        {
            return DEFAULT_ENCODING.GetBytes(value);
        }

        /// <summary>
        /// pack the tag and a string value and append to the buffer.
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="value"></param>
        /// <param name="buffer"></param>
        private void Pack(string tag, string value, ByteBuffer buffer)
        {
            Pack(tag,GetBytes(value),buffer);
        }

        /// <summary>
        /// pack the tag and a byte[] value and append to the buffer.
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="value"></param>
        /// <param name="buffer"></param>
        private void Pack(string tag, byte[] value, ByteBuffer buffer)
        {
            buffer.Write(GetBytes(tag));
            buffer.Write(EQUAL_SIGN);
            buffer.Write(value);
            buffer.Write(END_SIGN);
        }
    }
}
