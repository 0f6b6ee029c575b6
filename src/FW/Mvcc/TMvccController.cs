/*
 * Runs commands against a model and keeps them on two stacks for undo and redo. ExecuteCommand and
 * Redo run a command and push it on the undo stack. Undo reverses the top command and moves it to
 * the redo stack. Each step raises its event with RefModel and the command after the stacks have
 * changed.
 */
using System.Collections.Generic;

namespace WelmeRex.FW.Mvcc
{
    /// <summary>
    /// Runs the commands on a model and keeps them for undo and redo.
    /// </summary>
    public class TMvccController<T> : IMvccController
    {
        public delegate void MvccControllerEventHandler(T doc, IMvccCommand com);

        public event MvccControllerEventHandler OnExecuteCommand;
        public event MvccControllerEventHandler OnUndo;
        public event MvccControllerEventHandler OnRedo;

        protected Stack<IMvccCommand> undo_coms = new Stack<IMvccCommand>();
        protected Stack<IMvccCommand> redo_coms = new Stack<IMvccCommand>();

        public TMvccController(T model)
        {
            RefModel = model;
        }

        public T RefModel { get; set; }

        /// <summary>
        /// A new command drops what could be redone.
        /// </summary>
        public void ExecuteCommand(IMvccCommand com)
        {
            // Execute runs before the push, so a command that throws is not recorded and does not
            // clear the redo stack.
            com.Execute();
            undo_coms.Push(com);
            redo_coms.Clear();
            OnExecuteCommand?.Invoke(RefModel, com);
        }

        public bool IsUndoable { get { return undo_coms.Count > 0; } }

        public void Undo()
        {
            // Stack.Pop throws InvalidOperationException on an empty stack, so check IsUndoable
            // first, or IsRedoable before Redo.
            IMvccCommand com = undo_coms.Pop();
            com.Undo();
            redo_coms.Push(com);
            OnUndo?.Invoke(RefModel, com);
        }

        public bool IsRedoable { get { return redo_coms.Count > 0; } }

        public void Redo()
        {
            IMvccCommand com = redo_coms.Pop();
            com.Execute();
            undo_coms.Push(com);
            OnRedo?.Invoke(RefModel, com);
        }
    }
}
