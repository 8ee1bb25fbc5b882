/*
 * Builds and parses the byte layout used by the messages: a 4-byte total length at offset 0, a
 * 4-byte Msg id at offset 4, and fields from offset 8. Writes and reads share one MemoryStream and
 * its position, so fields must be read back in the same order and types in which they were
 * appended. GetBytes patches the length header last, and SetBytes loads a received buffer and
 * moves to offset 8.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using ChatServerProtocol;

namespace SerializeTest
{

    //MemoryStream) 쪽에서 일어나는 처리를 여기서 모듈화 할 수 있을 것이다.
    public class Packet
    {
        MemoryStream ms = new MemoryStream(1024);
        public Msg Message
        {
            get
            {
                // Reads the id from bytes 4 to 7 and puts the position back, so it doesn't disturb
                // a read or write in progress.
                long position = ms.Position;
                ms.Position = 4; //위치 조정 (0, 1, 2, 3)
                byte[] data = new byte[4];
                ms.Read(data, 0, data.Length);
                ms.Position = position;
                return (Msg)BitConverter.ToInt32(data, 0);
            }
            set
            {
                // Overwrites bytes 4 to 7 however many body fields are already appended, then
                // restores the position.
                byte[] data = BitConverter.GetBytes((int)value);
                long position = ms.Position;
                ms.Position = 4;
                ms.Write(data, 0, data.Length);
                ms.Position = position;
            }
        }

        public Packet()
        {
            // Skips the eight header bytes so the first Append lands on the body; the header is
            // filled later by Message and GetBytes.
            ms.Position = 8;
        }
        public Packet(Msg id) : this()
        {
            Message = id;
        }

        //데이터 쓰기 파트
        public void Append(int arg)
        {
            byte[] data = BitConverter.GetBytes(arg);
            ms.Write(data, 0, data.Length);
        }
        public void Append(short arg)
        {
            byte[] data = BitConverter.GetBytes(arg);
            ms.Write(data, 0, data.Length);
        }
        /// <summary>
        /// Writes the element count as a two-byte short, then each element through the string or
        /// int overload; for any other element type only the count is written.
        /// </summary>
        public void Append<T>(List<T> arg)
        {
            Type actualType = arg.GetType().GetGenericArguments()[0];
            Append((short)arg.Count);
             
            if (typeof(string).Equals(actualType))
            {
                for (int i = 0; i < arg.Count; i++)
                {
                    string data = (string)Convert.ChangeType(arg[i], actualType);
                    Append(data); 
                }
            }
            else if (typeof(int).Equals(actualType))
            {
                for (int i = 0; i < arg.Count; i++)
                {
                    int data = (int)Convert.ChangeType(arg[i], actualType);
                    Append(data);
                }
            }
        }
        public void Append(string arg)
        {
            // Null becomes empty, so a null field is sent as a zero length prefix and read back as
            // an empty string.
            if (string.IsNullOrEmpty(arg))
                arg = "";
            byte[] sdata = Encoding.UTF8.GetBytes(arg);
            // The prefix is the UTF-8 byte count, not the character count: "가" takes three bytes,
            // so its prefix is 3.
            byte[] ldata = BitConverter.GetBytes((short)sdata.Length);
            ms.Write(ldata, 0, ldata.Length);
            ms.Write(sdata, 0, sdata.Length);
        }

        //읽기 정리
        public T Read<T>()
        {
            
            // Dispatches on T: short, int and long read 2, 4 and 8 bytes; IList types go to
            // ReadList; string goes to ReadString; any other type returns default(T) without
            // moving the position.
            Type actualType = typeof(T);
            T result = default(T);

            if (actualType.IsPrimitive)
            {
                if (typeof(short).Equals(actualType))
                {
                    byte[] data = new byte[2];
                    ms.Read(data, 0, data.Length);
                    result = (T)Convert.ChangeType(BitConverter.ToInt16(data, 0), actualType);
                }
                else if (typeof(int).Equals(actualType))
                {
                    byte[] data = new byte[4];
                    ms.Read(data, 0, data.Length);
                    result = (T)Convert.ChangeType(BitConverter.ToInt32(data, 0), actualType);
                }
                else if (typeof(long).Equals(actualType))
                {
                    byte[] data = new byte[8];
                    ms.Read(data, 0, data.Length);
                    result = (T)Convert.ChangeType(BitConverter.ToInt64(data, 0), actualType);
                }
            }
            else if (typeof(System.Collections.IList).IsAssignableFrom(actualType))
            {
                // The list type needs a public parameterless constructor and one generic argument,
                // as List<string> has.
                result = (T)Convert.ChangeType(ReadList(actualType, actualType.GetGenericArguments()[0]), actualType);
            }
            else if (typeof(string).Equals(actualType))
            {
                result = (T)Convert.ChangeType(ReadString(), actualType);
            }

            return result;
        }

        //List 읽기
        private object ReadList(Type listype, Type type)
        {
            System.Collections.IList list = Activator.CreateInstance(listype) as System.Collections.IList;
            // Reads the two-byte count written by Append<T>(List<T>); for element types other than
            // string or int, no elements are read and the list stays empty.
            short count = Read<short>();
            if (typeof(string).Equals(type))
            {
                for (int i = 0; i < count; i++)
                {
                    string str = Read<string>();
                    list.Add(str);
                }
            }
            else if (typeof(int).Equals(type))
            {
                for (int i = 0; i < count; i++)
                {
                    int intdata = Read<int>();
                    list.Add(intdata);
                }
            }
            return list;
        }

        //스트링 읽기
        private string ReadString()
        {
            byte[] lensize = new byte[2];
            ms.Read(lensize, 0, lensize.Length);
            int length = BitConverter.ToUInt16(lensize, 0);
            // Clamps the length to the bytes left in the stream, so a truncated buffer yields only
            // the bytes present.
            long remaining = Math.Max(0L, ms.Length - ms.Position);
            if (length > remaining)
                length = (int)remaining;
            byte[] data = new byte[length];
            ms.Read(data, 0, data.Length);
            return Encoding.UTF8.GetString(data);
        }
        public byte[] GetBytes()
        {
            // The length counts the whole stream including the 8 header bytes: a body holding one
            // string "ab" gives 8 + 2 + 2 = 12.
            byte[] length = BitConverter.GetBytes((int)ms.Length);
            long position = ms.Position;
            ms.Seek(0, SeekOrigin.Begin);
            ms.Write(length, 0, length.Length);
            // Restoring the position lets more fields be appended afterwards.
            ms.Position = position;
            return ms.ToArray();
        }
        /// <summary>
        /// Copies a received buffer, header included, from offset 0, then moves to offset 8 so the
        /// next Read returns the first body field.
        /// </summary>
        public void SetBytes(byte[] data)
        {
            ms.Position = 0; //헤더부터 쓰기
            ms.Write(data, 0, data.Length);
            ms.Position = 8;
        }
    }
}
