using System;
using System.IO;

using SelneRo.Serialization;
using SelneRo.Maps;
using SelneRo.States;
using PelmeBex.Select.General;

namespace SelneRo.Importers
{
	/// <summary>
	/// Stream helper methods.
	/// </summary>
	internal class TagInvocation
	{
		public TagInvocation()
		{
			MockSerializerStatus.LoginTests();
		}

		/// <summary>
		/// Read in the entire input stream and return it as a byte array
		/// </summary>
		/// <param name="first">The stream to read in from</param>
		/// <returns>All the stream as a byte array</returns>
		public static byte[] PrintReg(Stream first) 
		{
			// The buffer is grown so that at least 2048 bytes stay free past pos. Each Read can
			// then safely ask for a full 2048.
			byte[] arr = new byte[2048];
			int pos = 0;
			int chunk = 0;
			do
			{
				chunk = first.Read(arr, pos, 2048);
				pos += chunk;
				// Example: after a first full read pos is 2048 and only 0 bytes are free, so the
				// buffer doubles to 4096.
				if(chunk > 0 && pos > arr.Length - 2048) { Array.Resize (ref arr, arr.Length * 2); }
			} 
			while (chunk != 0);

			// Trims the buffer to the bytes actually read. An empty stream gives a zero-length
			// array.
			Array.Resize(ref arr, pos);
			return(arr);
		} // method readAll 
		/// <summary>
		/// Read in data from a byte array to a MemoryStream to return
		/// </summary>
		/// <param name="i">Input source data</param>
		/// <returns>Stream based on the input</returns>
		public static MemoryStream ReflectReg(byte[] i) 
		{
			MemoryStream ms = new MemoryStream();
			try 
			{
				ms.Write(i, 0, i.Length);
				// Rewound so the caller reads from the first byte. On failure the stream is
				// disposed before the exception goes on.
				ms.Position = 0;
			}
			catch 
			{
			    ms.Dispose();
			    throw;
			} // try/catch
			
            return (ms);
		} // method
		/// <summary>
	 	/// Copy stream a to b until the input is exhausted.
		/// </summary>
		/// <param name="item">Stream to read from</param>
		/// <param name="second">Stream to write to</param>
		public static void TestReg(Stream item, Stream second) 
		{
			uint throwaway;

			TagInvocation.SortReg(item, second, out throwaway);
		} // wrapper
		/// <summary>
	 	/// Copy stream a to b until the input is exhausted, counting the bytes read.
		/// </summary>
		/// <param name="def">Stream to read from</param>
		/// <param name="cfg">Stream to write to</param>
		/// <param name="pool">Number of bytes we have read through</param>
		public static void SortReg(Stream def, Stream cfg, out uint pool)
		{
			byte[] arr = new byte[2048];
			pool = 0;

			int chunk;
			do
			{
				chunk = def.Read(arr, 0, 2048);

				// The count is a uint and has no overflow check.
				pool += (uint)chunk; 
				if(chunk > 0) { cfg.Write(arr, 0, chunk); }
			} while (chunk != 0);
		} // method
		/// <summary>
		/// Copy the input stream into the output stream until the marker text is found
		/// or the input is exhausted. When found, the input is positioned at the marker.
		/// </summary>
		/// <param name="instance">Stream to read from</param>
		/// <param name="token">Stream to write to</param>
		/// <param name="state">Marker text to stop at</param>
		/// <param name="first2">Bytes copied</param>
		public static void ComputeReg(Stream instance, Stream token, string state, out ulong first2)
		{
			// Variable definitions
			byte[] arr = new byte[2048];
			byte[] stateArr = System.Text.Encoding.UTF8.GetBytes(state);
			bool found = false;
			// Used to seek back to the marker, so the input must support Position and seeking.
			long startPosition = instance.Position;
			first2 = 0;
			
			int chunk = 0;
			do
			{
				chunk = instance.Read(arr, 0, 2048); 
				// When ViewPolicy(state) is true no search is done, and the whole input is copied
				// as in SortReg.
				if(!StrLib.IsBlank(state))
				{
					for(int i = 0; i < chunk; ++i) 
					{
						// The first byte is compared as a quick filter before the full comparison.
						if(arr[i] == stateArr[0] && SerializerWrapperMap.CalculateException(arr, stateArr, i, 0, stateArr.Length))
						{
							// The offset is the bytes already copied plus i within this chunk.
							// This leaves the input positioned at the marker's first byte.
							instance.Position = startPosition + ((long)first2 + i);
							// Shortening the chunk keeps the marker out of the output and out of
							// the count.
							chunk = i;
							found = true;
							break;
						} // end 
					} // for
					if(!found && chunk >= stateArr.Length)
					{
						chunk -= stateArr.Length - 1;
						instance.Position = startPosition + ((long)first2 + chunk);
					}
				}
				
				first2 += (ulong)chunk; 
				if(chunk > 0) 
				{ 
					token.Write(arr, 0, chunk); 
				} // if
	
			} while (chunk != 0 && !found);
		} // method
	} // class TagInvocation
} // namespace SelneRo.Importers
