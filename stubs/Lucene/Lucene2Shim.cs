// Stand-in for the Lucene.Net 2.x members that src/admin/IndexManager/IndexManager.cs calls, handing on to Lucene.Net 4.8 (alias L48).
extern alias L48;
using System;
using L48Analysis = L48::Lucene.Net.Analysis;
using L48Standard = L48::Lucene.Net.Analysis.Standard;
using L48Documents = L48::Lucene.Net.Documents;
using L48Index = L48::Lucene.Net.Index;
using L48Store = L48::Lucene.Net.Store;
using L48Util = L48::Lucene.Net.Util;

namespace Lucene.Net.Analysis
{
	public abstract class Analyzer
	{
		internal abstract L48Analysis.Analyzer Inner { get; }
	}
}

namespace Lucene.Net.Analysis.Standard
{
	public class StandardAnalyzer : Lucene.Net.Analysis.Analyzer
	{
		L48Analysis.Analyzer inner = new L48Standard.StandardAnalyzer(L48Util.LuceneVersion.LUCENE_48);

		internal override L48Analysis.Analyzer Inner
		{
			get { return inner; }
		}
	}
}

namespace Lucene.Net.Documents
{
	public class Field
	{
		public enum Store
		{
			YES
		}

		public enum Index
		{
			TOKENIZED,
			UN_TOKENIZED
		}

		/// <summary>
		/// The store argument is ignored and every field is stored; that matches the library only
		/// because this Store enum offers no value but YES.
		/// </summary>
		internal L48Documents.Field Inner;

		/// <summary>TOKENIZED is analysed text, UN_TOKENIZED one exact term; both stored.</summary>
		public Field(string name, string value, Store store, Index index)
		{
			if (index == Index.TOKENIZED)
				Inner = new L48Documents.TextField(name, value, L48Documents.Field.Store.YES);
			else
				Inner = new L48Documents.StringField(name, value, L48Documents.Field.Store.YES);
		}
	}

	public class Document
	{
		internal L48Documents.Document Inner = new L48Documents.Document();

		public void Add(Field field)
		{
			Inner.Add(field.Inner);
		}
	}
}

namespace Lucene.Net.Index
{
	public class Term
	{
		internal L48Index.Term Inner;

		public Term(string field, string text)
		{
			Inner = new L48Index.Term(field, text);
		}
	}

	public class IndexWriter
	{
		L48Store.Directory dir;
		L48Index.IndexWriter inner;

		/// <summary>create: start a new index at path; otherwise add to the index there (which must exist).</summary>
		public IndexWriter(string path, Lucene.Net.Analysis.Analyzer analyzer, bool create)
		{
			dir = L48Store.FSDirectory.Open(path);
			L48Index.IndexWriterConfig conf = new L48Index.IndexWriterConfig(L48Util.LuceneVersion.LUCENE_48, analyzer.Inner);
			conf.OpenMode = create ? L48Index.OpenMode.CREATE : L48Index.OpenMode.APPEND;
			try
			{
				inner = new L48Index.IndexWriter(dir, conf);
			}
			catch
			{
				dir.Dispose();
				throw;
			}
		}

		public void SetUseCompoundFile(bool value)
		{
			inner.Config.UseCompoundFile = value;
		}

		public void AddDocument(Lucene.Net.Documents.Document doc)
		{
			inner.AddDocument(doc.Inner);
		}

		/// <summary>Documents in the index, deleted ones not yet merged away included.</summary>
		public int DocCount()
		{
			return inner.MaxDoc;
		}

		public void Optimize()
		{
			inner.ForceMerge(1);
		}

		public void Close()
		{
			inner.Dispose();
			dir.Dispose();
		}
	}

	/// <summary>Opened on an index to delete documents (Lucene 4.8 deletes through a writer).</summary>
	public class IndexReader
	{
		L48Store.Directory dir;
		L48Index.IndexWriter writer;

		IndexReader(string path)
		{
			dir = L48Store.FSDirectory.Open(path);
			if (!L48Index.DirectoryReader.IndexExists(dir))
			{
				dir.Dispose();
				throw new System.IO.FileNotFoundException("no index in " + path);
			}
		}

		public static bool IndexExists(string path)
		{
			using (L48Store.Directory d = L48Store.FSDirectory.Open(path))
				return L48Index.DirectoryReader.IndexExists(d);
		}

		public static IndexReader Open(string path)
		{
			return new IndexReader(path);
		}

		/// <summary>
		/// The first call opens an appending writer, which is kept until Close. This method returns
		/// nothing, whereas IndexReader.DeleteDocuments in Lucene.Net 2.x returns how many
		/// documents it deleted.
		/// </summary>
		public void DeleteDocuments(Term term)
		{
			if (writer == null)
			{
				L48Index.IndexWriterConfig conf = new L48Index.IndexWriterConfig(L48Util.LuceneVersion.LUCENE_48, null);
				conf.OpenMode = L48Index.OpenMode.APPEND;
				writer = new L48Index.IndexWriter(dir, conf);
			}
			writer.DeleteDocuments(term.Inner);
		}

		public void Close()
		{
			if (writer != null) writer.Dispose();
			dir.Dispose();
		}
	}
}
