/*
 * Win32 stand-in for Mono on X11 (not part of the product): serves the DllImports of
 * User32.dll (SetClipboardViewer, ChangeClipboardChain, SendMessage) and shell32.dll
 * (SHChangeNotify) that BriefClips reaches. Built as libUser32.so and libshell32.so.
 *
 * The clipboard viewer part does the host's work: after SetClipboardViewer(hwnd), every change
 * of the X CLIPBOARD selection (reported by XFixes) posts WM_DRAWCLIPBOARD to that window, as a
 * ClientMessage of type _SWF_PostMessageAtom, which Mono's X11 driver hands to its WndProc.
 * This process's viewers are all notified directly, so there is never a next viewer. Windows
 * notifies a viewer of its own program's copies at once, while the program's guards still hold;
 * here the notice would come later, so changes made by the viewer's own X client are left out.
 */
#include <X11/Xlib.h>
#include <X11/Xlibint.h>
#include <X11/extensions/Xfixes.h>
#include <pthread.h>

#define WM_DRAWCLIPBOARD 776
#define MAX_VIEWERS 64

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static long viewers[MAX_VIEWERS];
static int viewer_count;
static Display *display;
static XErrorHandler previous_handler;

/* A viewer window that is gone by the time it is notified must not end the process. */
static int ignore_own_errors(Display *d, XErrorEvent *e)
{
	if (d == display)
		return 0;
	return previous_handler ? previous_handler(d, e) : 0;
}

static void notify_viewers(Atom post_atom, Window owner)
{
	/* Windows of one X client share the bits above the server's resource mask. */
	unsigned long client_bits = ~display->resource_mask;

	pthread_mutex_lock(&lock);
	for (int i = 0; i < viewer_count; i++) {
		XEvent ev = {0};
		/* No owner (its program ended) holds no copy; Mono reads no clipboard then. */
		if (owner == None || (owner & client_bits) == ((unsigned long)viewers[i] & client_bits))
			continue;
		ev.xclient.type = ClientMessage;
		ev.xclient.window = (Window)viewers[i];
		ev.xclient.message_type = post_atom;
		ev.xclient.format = 32;
		ev.xclient.data.l[0] = viewers[i];
		ev.xclient.data.l[1] = WM_DRAWCLIPBOARD;
		XSendEvent(display, (Window)viewers[i], False, 0, &ev);
	}
	XFlush(display);
	pthread_mutex_unlock(&lock);
}

static void *watch_clipboard(void *unused)
{
	int event_base, error_base;
	Atom clipboard = XInternAtom(display, "CLIPBOARD", False);
	Atom post_atom = XInternAtom(display, "_SWF_PostMessageAtom", False);

	if (!XFixesQueryExtension(display, &event_base, &error_base))
		return NULL;
	XFixesSelectSelectionInput(display, DefaultRootWindow(display), clipboard,
		XFixesSetSelectionOwnerNotifyMask);
	for (;;) {
		XEvent ev;
		XNextEvent(display, &ev);
		if (ev.type == event_base + XFixesSelectionNotify)
			notify_viewers(post_atom, ((XFixesSelectionNotifyEvent *)&ev)->owner);
	}
	return NULL;
}

/* Adds the window to the viewers; the first call opens the watcher's own display connection. */
int SetClipboardViewer(int hwnd)
{
	pthread_t thread;

	pthread_mutex_lock(&lock);
	if (display == NULL && (display = XOpenDisplay(NULL)) != NULL) {
		previous_handler = XSetErrorHandler(ignore_own_errors);
		pthread_create(&thread, NULL, watch_clipboard, NULL);
	}
	if (viewer_count < MAX_VIEWERS)
		viewers[viewer_count++] = (unsigned int)hwnd;
	pthread_mutex_unlock(&lock);
	return 0;
}

/* Takes the window out of the viewers. */
int ChangeClipboardChain(int hwnd_remove, int hwnd_next)
{
	pthread_mutex_lock(&lock);
	for (int i = 0; i < viewer_count; i++) {
		if (viewers[i] == (unsigned int)hwnd_remove) {
			viewers[i] = viewers[--viewer_count];
			break;
		}
	}
	pthread_mutex_unlock(&lock);
	return 1;
}

/* Only ever called for the next viewer, and there is none. */
void *SendMessage(int hwnd, int msg, void *wparam, void *lparam)
{
	return 0;
}

/* No shell here keeps file associations to refresh. */
void SHChangeNotify(int event_id, unsigned int flags, void *item1, void *item2)
{
}
