/* Stand-in for the GT Solutions card library "epos" (libepos.so) that 004 GarvaNix calls through
   [DllImport("epos")] PerformCardOperation(xmlIn, out xmlOut). It holds no card logic: it hands the
   request XML to the terminal named by the environment variable EPOS_TERMINAL ("host:port") over
   TCP and gives back the terminal's answer XML (an empty answer when the terminal cannot be reached,
   which the driver reports as its own error).
   Build: gcc -shared -fPIC -O2 -o libepos.so epos.c   (put libepos.so beside the program) */
#include <netdb.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <unistd.h>

void PerformCardOperation(const char *xmlIn, char **xmlOut)
{
	char host[256], *colon;
	const char *addr = getenv("EPOS_TERMINAL");
	struct addrinfo *ai = NULL;
	size_t len = 0, cap = 4096;
	char *answer = malloc(cap);
	int fd = -1;
	ssize_t n;

	answer[0] = 0;
	*xmlOut = answer;
	if (addr == NULL || strlen(addr) >= sizeof(host))
		return;
	strcpy(host, addr);
	colon = strrchr(host, ':');
	if (colon == NULL)
		return;
	*colon = 0;
	if (getaddrinfo(host, colon + 1, NULL, &ai) != 0)
		return;
	fd = socket(ai->ai_family, SOCK_STREAM, 0);
	if (fd >= 0 && connect(fd, ai->ai_addr, ai->ai_addrlen) == 0
		&& write(fd, xmlIn, strlen(xmlIn)) == (ssize_t)strlen(xmlIn))
	{
		shutdown(fd, SHUT_WR);
		while ((n = read(fd, answer + len, cap - len - 1)) > 0)
		{
			len += n;
			if (cap - len < 2)
				answer = realloc(answer, cap *= 2);
		}
		answer[len] = 0;
		*xmlOut = answer;
	}
	if (fd >= 0)
		close(fd);
	freeaddrinfo(ai);
}
