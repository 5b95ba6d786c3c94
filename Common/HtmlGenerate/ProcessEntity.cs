// Progress of a static-page job, shared between the worker thread and the page that polls it.
namespace Common.HtmlGenerate.Entity
{
	/// <summary>Pages done (Plan) out of pages to do (Count); Plan / Count is the finished part.</summary>
	public partial class ProcessCounter
	{
		public float Plan = 0;
		public float Count = 1;

		/// <summary>Starts a run of count pages; an empty run counts as finished.</summary>
		public void Start(int count)
		{
			Plan = count == 0 ? 1 : 0;
			Count = count == 0 ? 1 : count;
		}

		public void Step()
		{
			if (Plan < Count)
				Plan++;
		}
	}

	public partial class ProcessEntity
	{
		/// <summary>Name of the section being generated.</summary>
		public string CurrentSubjectCode = "";
		/// <summary>"Finish" once the whole job has ended.</summary>
		public string FinishState = "";
		/// <summary>Detail pages of the articles.</summary>
		public ProcessCounter DetailProcess = new ProcessCounter();
		/// <summary>Index pages of the sections.</summary>
		public ProcessCounter NdexProcess = new ProcessCounter();
		/// <summary>List (review) pages of the sections.</summary>
		public ProcessCounter ReviewProcess = new ProcessCounter();
	}
}
