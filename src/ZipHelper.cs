/*
 * Converts text to and from a Base64 string of its GZip-compressed UTF-8 bytes. The string methods
 * handle the encoding and the byte methods do the compression. For example, "abc" becomes 3 UTF-8
 * bytes, which are compressed and then Base64-encoded, and GZipDecompressString reverses each
 * step.
 */
using System.IO;
using System;
using System.IO.Compression;
using UnityEngine;

public class ZipHelper
{
    /// <summary>
    /// 将传入的二进制字符串资料以GZip算法压缩后，
    /// 返回Base64编码字符
    /// </summary>
    /// <param name="rawString">需要压缩的二进制字符串</param>
    /// <returns>压缩后的Base64编码的字符串</returns>
    public static string GZipCompressString(string rawString)
    {
        // Null or empty input returns an empty string instead of a compressed empty stream.
        if (string.IsNullOrEmpty(rawString) || rawString.Length == 0)
        {
            return "";
        }
        else
        {
            byte[] rawData = System.Text.Encoding.UTF8.GetBytes(rawString);
            return Convert.ToBase64String(Compress(rawData));
        }
    }

    /// <summary>
    /// 将传入的字符串以GZip算法压缩后返回
    /// </summary>
    /// <param name="rawData">需要压缩的字符串</param>
    /// <returns>压缩后的二进制字符</returns>
    public static byte[] Compress(byte[] rawData)
    {
        MemoryStream ms = new MemoryStream();
        // leaveOpen is true so ms stays readable after the GZip stream is closed.
        GZipStream compressedzipStream = new GZipStream(ms, CompressionMode.Compress, true);
        compressedzipStream.Write(rawData, 0, rawData.Length);
        // Closing flushes the remaining compressed data and the GZip footer into ms; reading ms
        // before this would give a truncated stream.
        compressedzipStream.Close();
        return ms.ToArray();
    }

    /// <summary>
    /// 将传入的以GZip算法压缩后的Base64
    /// 编码字符串解压缩
    /// </summary>
    /// <param name="zippedString">需要解压缩的已编码字符串</param>
    /// <returns>原始未编码字符串</returns>
    public static string GZipDecompressString(string zippedString)
    {
        if (string.IsNullOrEmpty(zippedString) || zippedString.Length == 0)
        {
            return "";
        }
        else
        {
            // Input that is not valid Base64 makes Convert.FromBase64String throw a
            // FormatException.
            byte[] zippedData = Convert.FromBase64String(zippedString);
            return System.Text.Encoding.UTF8.GetString(Decompress(zippedData));
        }
    }

    /// <summary>
    /// 将传入的二进制字符串资料以GZip算法解压缩
    /// </summary>
    /// <param name="zippedData">需要解压缩的二进制字符串</param>
    /// <returns>解压缩后的原始字符</returns>
    public static byte[] Decompress(byte[] zippedData)
    {
        GZipStream compressedzipStream = new GZipStream(new MemoryStream(zippedData),
            CompressionMode.Decompress);
        MemoryStream ms = new MemoryStream();
        byte[] block = new byte[1024];
        // Copies in 1024-byte blocks until Read returns 0, since the decompressed length is not
        // known in advance.
        while (true)
        {
            int bytesRead = compressedzipStream.Read(block, 0, block.Length);
            if (bytesRead <= 0)
            {
                break;
            }
            else
            {
                ms.Write(block, 0, bytesRead);
            }
        }
        compressedzipStream.Close();
        return ms.ToArray();
    }

}
