/*
 * Wraps file and directory checks: whether a file exists, reading one line by its one-based index,
 * and whether a directory has subdirectories or is a reparse point. Line reading turns I/O
 * failures into PlatformCoreException. The directory checks log problems and answer false instead
 * of throwing.
 */
using System;
using System.IO;
using System.Linq;
using Common.Logging;
using Evlelix.DiagnosisPlatform.Exceptions;

namespace Evlelix.DiagnosisPlatform.PlatformHelpers
{
	internal class FileHandling : IFileHandling
	{
        private static readonly ILog Log = LogManager.GetLogger<FileHandling>();

		public bool FileExist(string file)
		{
			return File.Exists(file);
		}

		/// <summary>
		/// index is one-based: 1 returns the first line, and 3 skips two lines and returns the
		/// third.
		/// </summary>
		public string ReadLineFromFile(string path, int index)
		{
			try
			{
				// Reads the whole file to count its lines; the requested line is then read from
				// disk again below.
				string[] linesArray = File.ReadAllLines(path);

				// An empty file or an index past the end returns null, e.g. index 5 on a
				// three-line file. Index 0 or a negative index passes this check and reaches the
				// throw below.
				if (linesArray.Length == 0 || linesArray.Length < index)
				{
					Log.Debug($"The file '{path}' is empty or the row index is greater than the number of lines!");
					return null;
				}

				if (index == 1)
				{
					return File.ReadLines(path).First();
				}
				if (index > 1)
				{
					return File.ReadLines(path).Skip(index - 1).First();
				}

				throw new PlatformCoreException("The argument index must be greater than 0.");
			}
			catch (Exception exception) when (exception is ArgumentException 
			                               || exception is IOException 
			                               || exception is InvalidOperationException 
			                               || exception is NotSupportedException 
			                               || exception is UnauthorizedAccessException 
			                               || exception is System.Security.SecurityException)
			{
				// Wraps the listed framework exceptions and keeps the original as the inner
				// exception; other exception types propagate unchanged.
				throw new PlatformCoreException(exception.Message, exception);
		    }
		}

		/// <summary>
		/// This function verify wether access to the directory possible or not
		/// </summary>
		/// <param name="directory">Directory to check</param>
		/// <returns>returns false if no subfolders exist or no access to the directory possible</returns>
		public bool DirectoryContainsAnySubdirectories(string directory)
		{
			var result = false;

			if (Directory.Exists(directory))
			{
				try
				{
					var subFolder = Directory.GetDirectories(directory);
					Log.Debug($"Directory '{directory}' exist and subFolders count is '{subFolder.Count()}'.");
					// True when at least one subdirectory exists; files alone do not count.
					result = subFolder.Any();
				}
				catch (Exception exception) when (exception is ArgumentException 
				                               || exception is UnauthorizedAccessException 
				                               || exception is IOException
				                               || exception is System.Security.SecurityException)
				{
					result = false;
					Log.Error($"Access to directory '{directory}' has thrown an exception with following reason: '{exception.Message}'.");
				}
			}
			else
			{
				Log.Error($"Directory '{directory}' not exist.");
			}

			return result;
		}

		public bool IsReparsePoint(string directory)
		{
			bool result;

			if (Directory.Exists(directory))
			{
				try
				{
					var di = new DirectoryInfo(directory);
					// Tests the ReparsePoint attribute bit, which junctions and symbolic links
					// set.
					bool ReparsePointFlag = (di.Attributes & FileAttributes.ReparsePoint) == FileAttributes.ReparsePoint;
					Log.Debug($"ReparsePointFlag is '{ReparsePointFlag}'");
					result = ReparsePointFlag;
				}
				catch (Exception exception) when (exception is ArgumentException 
				                               || exception is IOException
				                               || exception is System.Security.SecurityException)
				{
					// Argument, I/O and security failures while reading the attributes report
					// false instead of throwing.
					result = false;
				}
			}
			else
			{
				Log.Error($"Directory '{directory}' not exist.");
				return false;
			}

			return result;
		}
	}
}
