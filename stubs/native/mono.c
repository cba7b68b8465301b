/* Stand-in for the Windows API: windows of this process are Mono WinForms windows; this asks Mono's own
   window table (System.Windows.Forms.Hwnd) about them and delivers messages through XplatUI, as Windows
   delivers messages to a window's WndProc. Mono's embedding functions are found in the running process. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <string.h>
#include <pthread.h>
#include "native.h"

static pthread_once_t once = PTHREAD_ONCE_INIT;
static pthread_mutex_t setup = PTHREAD_MUTEX_INITIALIZER;
static int ready;
static void *(*get_root_domain)(void);
static void *(*domain_get)(void);
static void *(*thread_attach)(void *domain);
static void *(*object_unbox)(void *obj);
static void *(*assembly_get_image)(void *assembly);
static const char *(*image_get_name)(void *image);
static void *(*property_get_get_method)(void *prop);
static void (*assembly_foreach)(void (*func)(void *, void *), void *user);
static void *(*class_get_property_from_name)(void *klass, const char *name);
static void *(*class_from_name)(void *image, const char *ns, const char *name);
static void *(*class_get_method_from_name)(void *klass, const char *name, int params);
static void *(*runtime_invoke)(void *method, void *obj, void **params, void **exc);
static void *(*enter_unsafe)(void **stack);
static void (*exit_unsafe_fn)(void *cookie, void **stack);
static void *(*get_corlib)(void);
static void *(*get_object_class)(void);
static void *(*get_intptr_class)(void);
static void *(*class_get_type)(void *klass);
static void *(*type_get_object)(void *domain, void *type);
static void *(*method_get_object)(void *domain, void *method, void *klass);
static void *(*array_new)(void *domain, void *klass, uintptr_t n);
static char *(*array_addr_with_size)(void *array, int size, uintptr_t index);
static void (*wbarrier_set_arrayref)(void *array, void *slot, void *value);
static void *(*value_box)(void *domain, void *klass, void *value);
static void *forms_image;
static void *object_from_handle, *object_from_window, *hwnd_get_handle, *xplat_send, *xplat_post;
static void *xplat_class, *msg_class, *wndproc_delegate_class, *create_delegate;
static void *control_from_handle, *control_invoke_required, *control_invoke;

#define FIND(var, name) (*(void **)&var = dlsym(RTLD_DEFAULT, name))

static void load(void)
{
	if (!FIND(get_root_domain, "mono_get_root_domain") || !FIND(domain_get, "mono_domain_get")
		|| !FIND(thread_attach, "mono_thread_attach")
		|| !FIND(object_unbox, "mono_object_unbox") || !FIND(assembly_get_image, "mono_assembly_get_image")
		|| !FIND(image_get_name, "mono_image_get_name") || !FIND(property_get_get_method, "mono_property_get_get_method")
		|| !FIND(assembly_foreach, "mono_assembly_foreach")
		|| !FIND(class_get_property_from_name, "mono_class_get_property_from_name")
		|| !FIND(class_from_name, "mono_class_from_name")
		|| !FIND(class_get_method_from_name, "mono_class_get_method_from_name")
		|| !FIND(runtime_invoke, "mono_runtime_invoke") || !FIND(get_corlib, "mono_get_corlib")
		|| !FIND(get_object_class, "mono_get_object_class") || !FIND(get_intptr_class, "mono_get_intptr_class")
		|| !FIND(class_get_type, "mono_class_get_type") || !FIND(type_get_object, "mono_type_get_object")
		|| !FIND(method_get_object, "mono_method_get_object") || !FIND(array_new, "mono_array_new")
		|| !FIND(array_addr_with_size, "mono_array_addr_with_size")
		|| !FIND(wbarrier_set_arrayref, "mono_gc_wbarrier_set_arrayref") || !FIND(value_box, "mono_value_box"))
		return;
	/* Calls from a P/Invoke run in GC-safe mode; Mono's functions are entered in GC-unsafe mode. */
	FIND(enter_unsafe, "mono_threads_enter_gc_unsafe_region");
	FIND(exit_unsafe_fn, "mono_threads_exit_gc_unsafe_region");
	ready = 1;
}

static void find_forms(void *assembly, void *user)
{
	const char *name = image_get_name(assembly_get_image(assembly));
	(void)user;
	if (name && strcmp(name, "System.Windows.Forms") == 0)
		forms_image = assembly_get_image(assembly);
}

/* Enters Mono; returns 0 when WinForms is not loaded in this process (then no window is ours). */
static int enter(void **cookie, void **stack)
{
	*cookie = NULL;
	pthread_once(&once, load);
	if (!ready)
		return 0;
	/* The caller's application domain holds its WinForms windows (a test runner has its own domain). */
	if (!domain_get())
		thread_attach(get_root_domain());
	pthread_mutex_lock(&setup);
	if (enter_unsafe)
		*cookie = enter_unsafe(stack);
	if (!forms_image)
		assembly_foreach(find_forms, NULL);
	if (forms_image && !object_from_handle) {
		void *hwnd_class = class_from_name(forms_image, "System.Windows.Forms", "Hwnd");
		void *control_class = class_from_name(forms_image, "System.Windows.Forms", "Control");
		void *delegate_class = class_from_name(get_corlib(), "System", "Delegate");
		xplat_class = class_from_name(forms_image, "System.Windows.Forms", "XplatUI");
		msg_class = class_from_name(forms_image, "System.Windows.Forms", "Msg");
		wndproc_delegate_class = class_from_name(forms_image, "System.Windows.Forms", "XplatUIDriver/WndProc");
		if (hwnd_class && xplat_class && control_class && delegate_class && msg_class && wndproc_delegate_class) {
			object_from_window = class_get_method_from_name(hwnd_class, "ObjectFromWindow", 1);
			hwnd_get_handle = property_get_get_method(class_get_property_from_name(hwnd_class, "Handle"));
			xplat_send = class_get_method_from_name(xplat_class, "SendMessage", 4);
			xplat_post = class_get_method_from_name(xplat_class, "PostMessage", 4);
			create_delegate = class_get_method_from_name(delegate_class, "CreateDelegate", 2);
			control_from_handle = class_get_method_from_name(control_class, "FromHandle", 1);
			control_invoke_required = property_get_get_method(class_get_property_from_name(control_class, "InvokeRequired"));
			control_invoke = class_get_method_from_name(control_class, "Invoke", 2);
			if (object_from_window && hwnd_get_handle && xplat_send && xplat_post && create_delegate
				&& control_from_handle && control_invoke_required && control_invoke)
				object_from_handle = class_get_method_from_name(hwnd_class, "ObjectFromHandle", 1);
		}
	}
	pthread_mutex_unlock(&setup);
	return object_from_handle != NULL;
}

static void leave(void *cookie, void **stack)
{
	if (exit_unsafe_fn && cookie)
		exit_unsafe_fn(cookie, stack);
}

static void *invoke(void *method, void *obj, void **args)
{
	void *exc = NULL;
	void *result = runtime_invoke(method, obj, args, &exc);
	return exc ? NULL : result;
}

static intptr_t handle_of(intptr_t window)
{
	void *args[1] = { &window };
	void *hwnd = invoke(object_from_window, NULL, args);
	void *boxed;
	if (!hwnd)
		hwnd = invoke(object_from_handle, NULL, args);
	if (!hwnd || !(boxed = invoke(hwnd_get_handle, hwnd, NULL)))
		return 0;
	return *(intptr_t *)object_unbox(boxed);
}

intptr_t mono_handle(Window w)
{
	void *cookie, *stack;
	intptr_t handle = 0;
	if (w == 0)
		return 0;
	if (enter(&cookie, &stack))
		handle = handle_of((intptr_t)w);
	leave(cookie, &stack);
	return handle;
}

static void set_item(void *array, uintptr_t i, void *value)
{
	wbarrier_set_arrayref(array, array_addr_with_size(array, sizeof(void *), i), value);
}

/* Mono's XplatUI.SendMessage only queues a message for a window of another thread and returns 0 at once;
   Windows makes the sender wait for the window's thread to handle it. So from another thread the message
   goes through Control.Invoke, which waits, to XplatUI.SendMessage on the window's own thread. */
static void *send_from_other_thread(intptr_t hwnd, int message, intptr_t wparam, intptr_t lparam)
{
	void *args[2], *control, *required, *delegate, *array, *domain = domain_get();
	args[0] = &hwnd;
	control = invoke(control_from_handle, NULL, args);
	if (!control || !(required = invoke(control_invoke_required, control, NULL)) || !*(unsigned char *)object_unbox(required))
		return NULL;
	args[0] = type_get_object(domain, class_get_type(wndproc_delegate_class));
	args[1] = method_get_object(domain, xplat_send, xplat_class);
	if (!(delegate = invoke(create_delegate, NULL, args)))
		return NULL;
	array = array_new(domain, get_object_class(), 4);
	set_item(array, 0, value_box(domain, get_intptr_class(), &hwnd));
	set_item(array, 1, value_box(domain, msg_class, &message));
	set_item(array, 2, value_box(domain, get_intptr_class(), &wparam));
	set_item(array, 3, value_box(domain, get_intptr_class(), &lparam));
	args[0] = delegate;
	args[1] = array;
	return invoke(control_invoke, control, args);
}

intptr_t mono_send(intptr_t hwnd, unsigned int msg, intptr_t wparam, intptr_t lparam, int post, int *delivered)
{
	void *cookie, *stack;
	intptr_t result = 0;
	*delivered = 0;
	if (enter(&cookie, &stack) && (hwnd = handle_of(hwnd)) != 0) {
		int message = (int)msg;
		void *args[4] = { &hwnd, &message, &wparam, &lparam };
		void *boxed = post ? NULL : send_from_other_thread(hwnd, message, wparam, lparam);
		if (!boxed)
			boxed = invoke(post ? xplat_post : xplat_send, NULL, args);
		if (boxed) {
			*delivered = 1;
			result = post ? *(unsigned char *)object_unbox(boxed) : *(intptr_t *)object_unbox(boxed);
		}
	}
	leave(cookie, &stack);
	return result;
}
